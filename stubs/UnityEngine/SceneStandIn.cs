// Stand-in for the Unity player's scene loading and frame loop (the engine is not rebuilt): a scene
// load fills a component's empty public fields as a saved scene would, and each frame runs Start,
// Update, coroutines and OnGUI. Reset clears everything between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class SceneStandIn
	{
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<Component> s_NotStarted = new List<Component>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<string[]> s_NativeMessages = new List<string[]>();
		static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		static List<Component> s_PendingAwake;
		static double s_Time;
		static int s_Frame;

		/// <summary>
		/// Makes an object named name with component T, fills every empty public field of T (and of
		/// what that makes) with a child named after the field, then calls Awake on all of them.
		/// </summary>
		public static T Load<T>(string name) where T : Component
		{
			s_PendingAwake = new List<Component>();
			T root = new GameObject(name).AddComponent<T>();
			Fill(root, root.gameObject);
			List<Component> awake = s_PendingAwake;
			s_PendingAwake = null;
			foreach (Component c in awake)
			{
				Call(c, "Awake", new object[0]);
			}
			return root;
		}

		static void Fill(object target, GameObject owner)
		{
			if (!IsGameType(target.GetType()))
			{
				return;
			}
			foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type type = field.FieldType;
				object value = field.GetValue(target);
				if (value == null && type == typeof(GameObject))
				{
					field.SetValue(target, Child(owner, field.Name));
				}
				else if (value == null && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
				{
					Component made = Child(owner, field.Name).AddComponent(type);
					field.SetValue(target, made);
					Fill(made, made.gameObject);
				}
				else if (value == null && typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
				{
					Object placeholder = (Object)Activator.CreateInstance(type, true);
					placeholder.name = field.Name;
					field.SetValue(target, placeholder);
				}
				else if (value != null && !(value is Object) && IsGameType(value.GetType()) && value.GetType().IsDefined(typeof(SerializableAttribute), false))
				{
					Fill(value, Child(owner, field.Name));
				}
			}
		}

		static bool IsGameType(Type type)
		{
			return type.Assembly != typeof(Object).Assembly && type.Assembly != typeof(object).Assembly;
		}

		static GameObject Child(GameObject parent, string name)
		{
			GameObject child = new GameObject(name);
			child.transform.parent = parent.transform;
			return child;
		}

		/// <summary>
		/// Advances time by dt and runs one frame: native messages, Start on new components, Update,
		/// coroutines, then OnGUI.
		/// </summary>
		public static void Frame(float dt)
		{
			s_Frame++;
			s_Time += dt;
			Time.time = (float)s_Time;
			Time.deltaTime = dt;
			List<string[]> messages = new List<string[]>(s_NativeMessages);
			s_NativeMessages.Clear();
			foreach (string[] message in messages)
			{
				GameObject receiver = GameObject.Find(message[0]);
				if (receiver != null)
				{
					receiver.SendMessage(message[1], message[2]);
				}
			}
			List<Component> starting = new List<Component>(s_NotStarted);
			s_NotStarted.Clear();
			foreach (Component c in starting)
			{
				if (!c.gameObject.destroyed)
				{
					Call(c, "Start", new object[0]);
				}
			}
			ForEachLiveBehaviour("Update");
			foreach (Coroutine co in new List<Coroutine>(s_Coroutines))
			{
				if (co.done || co.owner.gameObject.destroyed)
				{
					s_Coroutines.Remove(co);
				}
				else if (co.steppedFrame < s_Frame && (co.waitFor != null ? co.waitFor.done : s_Time >= co.resumeAt - 1e-6))
				{
					Step(co);
				}
			}
			GUI.Drawn.Clear();
			ForEachLiveBehaviour("OnGUI");
			Input.EndFrame();
		}

		static void ForEachLiveBehaviour(string message)
		{
			foreach (GameObject go in Objects())
			{
				foreach (Component c in go.Components())
				{
					if (c is MonoBehaviour && ((Behaviour)c).enabled && go.activeInHierarchy)
					{
						Call(c, message, new object[0]);
					}
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.owner = owner;
			co.routine = routine;
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.steppedFrame = s_Frame;
			if (!co.routine.MoveNext())
			{
				co.done = true;
				return;
			}
			object yielded = co.routine.Current;
			co.waitFor = yielded as Coroutine;
			co.resumeAt = yielded is WaitForSeconds ? s_Time + ((WaitForSeconds)yielded).seconds : 0;
		}

		/// <summary>
		/// Calls the method named message on c as Unity does: found by name on the runtime type or its
		/// base classes, private ones too, the most derived first.
		/// </summary>
		internal static void Call(Component c, string message, object[] args)
		{
			string key = c.GetType().FullName + "." + message + "/" + args.Length;
			MethodInfo method;
			if (!s_Methods.TryGetValue(key, out method))
			{
				for (Type t = c.GetType(); method == null && t != null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == message && m.GetParameters().Length == args.Length)
						{
							method = m;
						}
					}
				}
				s_Methods[key] = method;
			}
			if (method != null)
			{
				method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}

		internal static void Register(GameObject go)
		{
			s_Objects.Add(go);
		}

		internal static void Added(Component c)
		{
			if (!(c is MonoBehaviour))
			{
				return;
			}
			s_NotStarted.Add(c);
			if (s_PendingAwake != null)
			{
				s_PendingAwake.Add(c);
			}
			else
			{
				Call(c, "Awake", new object[0]);
			}
		}

		internal static List<GameObject> Objects()
		{
			s_Objects.RemoveAll(delegate(GameObject go) { return go.destroyed; });
			return new List<GameObject>(s_Objects);
		}

		/// <summary>
		/// A message from native code (a plug-in or the web page), delivered to the named object at the
		/// start of the next frame.
		/// </summary>
		public static void SendNativeMessage(string objectName, string method, string argument)
		{
			s_NativeMessages.Add(new string[] { objectName, method, argument });
		}

		/// <summary>
		/// Clears objects, time, prefs and everything the stand-ins recorded.
		/// </summary>
		public static void Reset()
		{
			s_Objects.Clear();
			s_NotStarted.Clear();
			s_Coroutines.Clear();
			s_NativeMessages.Clear();
			s_PendingAwake = null;
			s_Time = 0;
			Time.time = 0;
			PlayerPrefs.DeleteAll();
			Debug.History.Clear();
			Application.Reset();
			AudioSource.Played.Clear();
			GUI.Drawn.Clear();
			Social.Reported.Clear();
			AndroidJNI.Calls.Clear();
			AdWhirlBinding.Reset();
			Input.EndFrame();
		}
	}
}
