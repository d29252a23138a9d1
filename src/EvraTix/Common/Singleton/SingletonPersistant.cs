using UnityEngine;

namespace EvraTix.Common.Singleton
{
	/// <summary>
	/// The first instance is kept across scene loads and a later duplicate destroys its own
	/// GameObject. Reading Instance when none exists creates one on a new GameObject.
	/// </summary>
	public class SingletonPersistant<T> : MonoBehaviour where T : SingletonPersistant<T>
	{
		private static T instance;

		public static T Instance
		{
			get
			{
				if (!instance)
					new GameObject(typeof(T).Name).AddComponent<T>();
				return instance;
			}
		}

		protected virtual void Awake()
		{
			if (instance && instance != this)
			{
				Destroy(gameObject);
				return;
			}

			instance = (T)this;
			DontDestroyOnLoad(gameObject);
		}
	}
}
