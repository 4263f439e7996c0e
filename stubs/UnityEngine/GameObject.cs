// Stand-in for Unity's GameObject: components, activation, messages and path lookup as the engine
// has them; the engine itself is not rebuilt.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		readonly List<Component> m_Components = new List<Component>();
		bool m_Active = true;
		internal bool destroyed;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			SceneStandIn.Register(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf
		{
			get { return m_Active; }
		}

		public bool activeInHierarchy
		{
			get { return m_Active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			m_Active = value;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds the [RequireComponent] types first, then the component, then calls its Awake (after
		/// filling, while a scene loads).
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null)
				{
					AddComponent(required.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			m_Components.Add(component);
			SceneStandIn.Added(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return m_Components.Find(delegate(Component c) { return type.IsInstanceOfType(c); });
		}

		/// <summary>
		/// This object's and its children's components of type T, inactive children included.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			foreach (Component c in m_Components)
			{
				if (c is T)
				{
					found.Add((T)c);
				}
			}
			for (int i = 0; i < transform.childCount; i++)
			{
				transform.GetChild(i).gameObject.Collect(found);
			}
		}

		internal List<Component> Components()
		{
			return new List<Component>(m_Components);
		}

		internal void RemoveComponent(Component component)
		{
			m_Components.Remove(component);
		}

		internal void DestroyNow()
		{
			destroyed = true;
			for (int i = 0; i < transform.childCount; i++)
			{
				transform.GetChild(i).gameObject.DestroyNow();
			}
			transform.parent = null;
		}

		public void SendMessage(string methodName)
		{
			Send(methodName, new object[0]);
		}

		public void SendMessage(string methodName, object value)
		{
			Send(methodName, new object[] { value });
		}

		void Send(string methodName, object[] args)
		{
			if (activeInHierarchy)
			{
				foreach (Component c in Components())
				{
					if (c is MonoBehaviour)
					{
						SceneStandIn.Call(c, methodName, args);
					}
				}
			}
		}

		/// <summary>
		/// Finds an active object by name, or by a path of names such as "Menus/MainMenu/OptionsButton";
		/// a leading '/' asks for a root object.
		/// </summary>
		public static GameObject Find(string path)
		{
			string[] names = path.TrimStart('/').Split('/');
			foreach (GameObject go in SceneStandIn.Objects())
			{
				Transform t = go.transform;
				int i = names.Length - 1;
				while (i >= 0 && t != null && t.gameObject.name == names[i])
				{
					t = t.parent;
					i--;
				}
				if (i < 0 && go.activeInHierarchy && (t == null || !path.StartsWith("/")))
				{
					return go;
				}
			}
			return null;
		}
	}
}
