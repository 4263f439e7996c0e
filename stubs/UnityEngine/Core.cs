// Stand-in for the Unity engine's object model (UnityEngine.Object, Component, Behaviour,
// MonoBehaviour, Transform, coroutines): the engine is not rebuilt; this plain stand-in lets the
// game's scripts run in a console, following Unity's rules where the scripts depend on them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Destruction takes effect at once here, while Unity waits until the end of the frame;
		/// this Object also has no == overload, so a destroyed object never equals null as it does
		/// in Unity.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject)
			{
				((GameObject)obj).DestroyNow();
			}
			else if (obj is Component)
			{
				((Component)obj).gameObject.RemoveComponent((Component)obj);
			}
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in SceneStandIn.Objects())
			{
				Component found = go.activeInHierarchy ? go.GetComponent(type) : null;
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;

		/// <summary>
		/// Setting this calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return SceneStandIn.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		Transform m_Parent;
		readonly List<Transform> m_Children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; }

		internal Transform()
		{
			localScale = Vector3.one;
		}

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if (m_Parent != null)
				{
					m_Parent.m_Children.Remove(this);
				}
				m_Parent = value;
				if (value != null)
				{
					value.m_Children.Add(this);
				}
			}
		}

		public int childCount
		{
			get { return m_Children.Count; }
		}

		public Transform GetChild(int index)
		{
			return m_Children[index];
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int steppedFrame;
		internal double resumeAt;
		internal Coroutine waitFor;
	}
}
