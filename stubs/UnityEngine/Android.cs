// Stand-in for Unity's Android bridge (AndroidJNI, AndroidJavaClass, AndroidJavaObject) (the engine is not
// rebuilt): there is no Java VM, so every call returns its type's empty value (0, null, or a blank Java object
// for AndroidJavaObject results, so chained calls keep answering empty values), except the device's android_id and
// its SDK level (android.os.Build.VERSION.SDK_INT: env var ANDROID_SDK_INT; default 0, below the runtime-permission
// level 23).
using System;

namespace UnityEngine
{
    public static class AndroidJNI
    {
        /// <summary>What android.os.Build.VERSION.SDK_INT answers (env var ANDROID_SDK_INT; default 0).</summary>
        public static int SdkIntSetting = int.TryParse(Environment.GetEnvironmentVariable("ANDROID_SDK_INT"), out int sdk) ? sdk : 0;
        static readonly IntPtr s_Version = new IntPtr(1), s_SdkInt = new IntPtr(2);

        public static IntPtr FindClass(string name) { return name == "android.os.Build$VERSION" ? s_Version : IntPtr.Zero; }
        public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) { return clazz == s_Version && name == "SDK_INT" ? s_SdkInt : IntPtr.Zero; }
        public static int GetStaticIntField(IntPtr clazz, IntPtr fieldID) { return clazz == s_Version && fieldID == s_SdkInt ? SdkIntSetting : 0; }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        internal AndroidJavaObject() { }
        internal string m_ClassName;
        internal static T Empty<T>()
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject();
            return default(T);
        }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return Empty<T>(); }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args)
        {
            // Settings.Secure.getString(resolver, "android_id"): the device's id, 16 hex digits, fixed for this machine.
            if (m_ClassName == "android.provider.Settings$Secure" && methodName == "getString" && typeof(T) == typeof(string) && args.Length == 2 && (args[1] as string) == "android_id")
            {
                ulong hash = 14695981039346656037UL;
                foreach (char c in Environment.MachineName + "/" + Environment.UserName) hash = (hash ^ c) * 1099511628211UL;
                return (T)(object)hash.ToString("x16");
            }
            return Empty<T>();
        }
        public T GetStatic<T>(string fieldName) { return Empty<T>(); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { m_ClassName = className; }
    }
}
