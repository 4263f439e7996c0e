// Stand-in for Unity's Java bridge on an Android device (AndroidJNI, AndroidJNIHelper, jvalue): the
// device is not rebuilt. Each static call is recorded with its class, method, signature and
// arguments and answers false / 0 / "". Asked to buy, it answers as the Amazon store does for an
// unpaid purchase: PurchaseFailed with the same SKU to the object named AVInAppUnity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct jvalue
	{
		internal object value;
	}

	public static class AndroidJNIHelper
	{
		public static jvalue[] CreateJNIArgArray(object[] args)
		{
			jvalue[] values = new jvalue[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				values[i].value = args[i];
			}
			return values;
		}
	}

	public static class AndroidJNI
	{
		public sealed class Call
		{
			public string ClassName;
			public string Method;
			public string Signature;
			public object[] Args;
		}

		public static readonly List<Call> Calls = new List<Call>();
		static readonly List<string[]> s_Handles = new List<string[]>();

		public static IntPtr FindClass(string name)
		{
			return Handle(new string[] { name });
		}

		public static IntPtr GetStaticMethodID(IntPtr clazz, string name, string sig)
		{
			return Handle(new string[] { s_Handles[(int)clazz - 1][0], name, sig });
		}

		public static void CallStaticVoidMethod(IntPtr clazz, IntPtr methodID, jvalue[] args)
		{
			Record(methodID, args);
		}

		public static bool CallStaticBooleanMethod(IntPtr clazz, IntPtr methodID, jvalue[] args)
		{
			Record(methodID, args);
			return false;
		}

		public static int CallStaticIntMethod(IntPtr clazz, IntPtr methodID, jvalue[] args)
		{
			Record(methodID, args);
			return 0;
		}

		public static string CallStaticStringMethod(IntPtr clazz, IntPtr methodID, jvalue[] args)
		{
			Record(methodID, args);
			return string.Empty;
		}

		static IntPtr Handle(string[] names)
		{
			s_Handles.Add(names);
			return (IntPtr)s_Handles.Count;
		}

		static void Record(IntPtr methodID, jvalue[] args)
		{
			string[] method = s_Handles[(int)methodID - 1];
			Call call = new Call();
			call.ClassName = method[0];
			call.Method = method[1];
			call.Signature = method[2];
			call.Args = Array.ConvertAll(args, delegate(jvalue v) { return v.value; });
			Calls.Add(call);
			if (call.Method == "RequestAmazonInAppPurchase")
			{
				SceneStandIn.SendNativeMessage("AVInAppUnity", "PurchaseFailed", (string)call.Args[0]);
			}
		}
	}
}
