using System.Collections.Generic;

namespace DungeonDLL
{
	/// <summary>
	/// String-keyed message bus between game objects. An observer registers a handler under a
	/// name; PostNotification calls every handler registered under that name with the posted value
	/// (usually an eID, a bool or a GameObject).
	/// </summary>
	public class DHNotificationCenter
	{
		public delegate void NTCFunction(object value);

		private class Observer
		{
			public object		target;
			public NTCFunction	function;
		}

		private static DHNotificationCenter _instance;

		private readonly Dictionary<string, List<Observer>> m_Observers = new Dictionary<string, List<Observer>>();

		public static DHNotificationCenter instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new DHNotificationCenter();
				}
				return _instance;
			}
		}

		public void AddObserver(object observer, NTCFunction fn, string name)
		{
			List<Observer> list;
			if (!m_Observers.TryGetValue(name, out list))
			{
				list = new List<Observer>();
				m_Observers.Add(name, list);
			}
			Observer entry = new Observer();
			entry.target = observer;
			entry.function = fn;
			list.Add(entry);
		}

		/// <summary>
		/// Removes every handler that observer registered under name.
		/// </summary>
		public void RemoveObserver(object observer, string name)
		{
			List<Observer> list;
			if (!m_Observers.TryGetValue(name, out list))
			{
				return;
			}
			list.RemoveAll(entry => entry.target == observer);
			if (list.Count == 0)
			{
				m_Observers.Remove(name);
			}
		}

		/// <summary>
		/// Calls the handlers of name in the order they were added. The list is copied first, so a
		/// handler may add or remove observers; one removed during the post is not called after
		/// its removal. A destroyed Unity object that never removed itself is skipped.
		/// </summary>
		public void PostNotification(string name, object value)
		{
			List<Observer> list;
			if (!m_Observers.TryGetValue(name, out list))
			{
				return;
			}
			Observer[] copy = list.ToArray();
			for (int i = 0; i < copy.Length; i++)
			{
				List<Observer> current;
				if (!m_Observers.TryGetValue(name, out current) || !current.Contains(copy[i]))
				{
					continue;
				}
				UnityEngine.Object unityTarget = copy[i].target as UnityEngine.Object;
				if (copy[i].target is UnityEngine.Object && unityTarget == null)
				{
					continue;
				}
				copy[i].function(value);
			}
		}

		public void ClearAll()
		{
			m_Observers.Clear();
		}
	}
}
