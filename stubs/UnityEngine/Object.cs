// Stand-in for the Unity engine's object model: objects, components, game objects, scriptable
// objects and the serialization attribute. No renderer or scene graph stands behind them.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class Object
	{
		public string name { get; set; }

		public static implicit operator bool(Object obj) => obj is not null;

		public static T FindFirstObjectByType<T>() where T : Object => PlayerLoop.Find<T>();

		/// <summary>
		/// Scenes never destroy their objects in this stand-in, so every object already survives.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			var clone = (T)original.MemberwiseClone();
			if (clone is Component component)
			{
				new GameObject(original.name + "(Clone)").Add(component);
			}
			return clone;
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() => new T { name = typeof(T).Name };
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject : Object
	{
		public GameObject(string name)
		{
			this.name = name;
		}

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component component)
		{
			component.name = name;
			component.gameObject = this;
			PlayerLoop.Add(component);
			return component;
		}
	}
}
