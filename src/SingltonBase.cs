/*
 * A lazy generic singleton: the first GetInstance call caches an existing T from the scene, or
 * creates a new GameObject carrying T.
 */
using UnityEngine;

public class SingltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get { return GetInstance(); }
	}

	public static T GetInstance()
	{
		if (instance == null)
		{
			instance = Object.FindObjectOfType<T>();
			if (instance == null)
			{
				GameObject gameObject = new GameObject("Singleton_" + typeof(T).ToString());
				instance = gameObject.AddComponent<T>();
			}
		}
		return instance;
	}
}
