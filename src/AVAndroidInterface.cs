/*
 * Static bridge from C# to the game's Android activity. Every public call, grouped by service in
 * nested classes, goes through one of four private helpers that log the call, look up the activity
 * class by its JNI path and invoke one of its static Java methods. Each call passes the Java
 * method name, a JNI signature string and the boxed arguments, which are converted to a jvalue
 * array. No class or method ID is cached, so both lookups happen again on every call.
 */
using UnityEngine;

/// <summary>
/// This class provides a wrapper class for the android plugin interface.
/// </summary>
public class AVAndroidInterface : MonoBehaviour
{
	/// <summary>
	/// Slash-separated JNI class path prefix, joined with activityID to give the class looked up on
	/// each call, so both must match the Java side exactly.
	/// </summary>
	public static string packageID = "com/torriro/angrygranrun/";
	
    public static string activityID = "AVUnityActivity";

    public static bool isOnline()
    {
        // The signature "()Z" means no arguments and a boolean return; it must match the Java
        // method or GetStaticMethodID will not find it.
        return CallBoolFunction("isOnline", "()Z", null);
    }

    public static void RateGame( string name, string package ) 
    {
        CallVoidFunction("showRateQuestion", "(Ljava/lang/String;Ljava/lang/String;)V", new object[] { name, package });
    }


    private static void CallVoidFunction(string function, string sig, object[] args)
    {                         
        System.IntPtr activity = FindActivity(function, args);
        AndroidJNI.CallStaticVoidMethod(activity, AndroidJNI.GetStaticMethodID(activity, function, sig), JNIArgs(args));
    }

    private static bool CallBoolFunction(string function, string sig, object[] args)
    {        
        System.IntPtr activity = FindActivity(function, args);
        return AndroidJNI.CallStaticBooleanMethod(activity, AndroidJNI.GetStaticMethodID(activity, function, sig), JNIArgs(args));
    }

    private static int CallIntFunction(string function, string sig, object[] args)
    {
        System.IntPtr activity = FindActivity(function, args);
        return AndroidJNI.CallStaticIntMethod(activity, AndroidJNI.GetStaticMethodID(activity, function, sig), JNIArgs(args));
    }

    private static string CallStringFunction(string function, string sig, object[] args)
    {
        System.IntPtr activity = FindActivity(function, args);
        return AndroidJNI.CallStaticStringMethod(activity, AndroidJNI.GetStaticMethodID(activity, function, sig), JNIArgs(args));
	}
	
    /// <summary>
    /// Logs the call and finds the activity class whose static method it calls.
    /// </summary>
    private static System.IntPtr FindActivity(string function, object[] args)
    {
        // Each bridged call is logged before the lookup; for example, RateGame("a", "b") logs
        // "AVAndroidInterface: showRateQuestion(a,b)".
        Debug.Log("AVAndroidInterface: " + function + "(" + MakePrintableArgs(args) + ")");
        return AndroidJNI.FindClass(packageID + activityID);
    }

    private static jvalue[] JNIArgs(object[] args)
    {
        // A null argument list becomes an empty array, which lets the no-argument calls below pass
        // null.
        return AndroidJNIHelper.CreateJNIArgArray(args != null ? args : new object[0]);
    }

	/// <summary>
	/// Joins the arguments' ToString results with commas and no spaces, returning an empty string
	/// for null or empty input; for example, {"hi", 3} gives "hi,3".
	/// </summary>
	private static string MakePrintableArgs( object[] args )
	{
		if ( args != null ) 
		{		
			string s = string.Empty;
			for ( int i = 0; i < args.Length; i++ ) 
			{
				s += args[i].ToString();
				
				if ( i < ( args.Length-1 ) )
				{
					s += ",";	
				}
			}
			return s;
		}
		return string.Empty;
	}
	
    /// <summary>
    /// Twitter calls on the activity; login state is read back as a Java boolean through JNI.
    /// </summary>
    public class Twitter
    {
        public static void Login()
        {
            CallVoidFunction("twitterLogin", "()V", null);
        }

        public static void PostMessage(string msg)
        {
            CallVoidFunction("twitterPostMessage", "(Ljava/lang/String;)V", new object[] { msg });
        }

        public static bool IsLoggedIn()
        {
            return CallBoolFunction("twitterIsLoggedIn", "()Z", null);
        }
    }
		
    public class BradsInHouseAds
    {
		public static void ShowAd( string adToShow )
		{
			CallVoidFunction( "showBigAdvert", "(Ljava/lang/String;)V", new object[] { adToShow } );
		}
		
		public static void SetupWithUrl( string URL )
		{
			CallVoidFunction( "SetupDynamicAdsWithUrl", "(Ljava/lang/String;)V", new object[] { URL } );
		}
		
		public static void SetUsingAmazonAds( bool flag )
		{
			// A C# bool boxes to a Java boolean, matching the "(Z)V" signature.
			CallVoidFunction( "SetUsingAmazonAds", "(Z)V", new object[] { flag } );
		}
	}
	
	/// <summary>
	/// Banner controls used by AVAdwhirlManagerAndroid, each mapped to one static activity method;
	/// only GetAdHeight returns a value, read as a Java int.
	/// </summary>
	public class AdWhirl
	{
		public static void SetKey( string key )
		{
			CallVoidFunction( "SetupAdvertsWithKey", "(Ljava/lang/String;)V", new object[] { key } );	
		}
		
		public static void LoadNewAdvert()
		{
			CallVoidFunction( "showAds", "()V", null );
		}

		public static void MoveAdvertToScreenTop()
		{
			CallVoidFunction( "adsToTop", "()V", null );
		}

		public static void MoveAdvertToScreenBottom()
		{
			CallVoidFunction( "adsToBase", "()V", null );
		}

		public static void HideAdvert()
		{
			CallVoidFunction( "hideAds", "()V", null );
		}

		public static int GetAdHeight()
		{			 
			return CallIntFunction( "getAdwhirlHeight", "()I", null );
		}
	}
	
	/// <summary>
	/// The three LogEvent overloads pick a different Java method by parameter count, passing
	/// strings in the order event, value, name, value, name.
	/// </summary>
	public class Flurry
	{
		public static void LogEvent( string eventName )
		{
			CallVoidFunction( "FlurryLogEvent", "(Ljava/lang/String;)V", new object[] { eventName } );
		}

		public static void LogEvent( string eventName, string valueA, string nameA)
		{
			CallVoidFunction( "FlurryTrackEventOneParam", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", new object[] { eventName, valueA, nameA  } );
		}

		public static void LogEvent( string eventName, string valueA, string nameA, string valueB, string nameB)
		{
			CallVoidFunction( "FlurryTrackEventTwoParam", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", new object[] { eventName, valueA, nameA, valueB, nameB } );
		}
		
		public static void LogTimedEvent( string eventName )
		{
			CallVoidFunction( "FlurryStartTimedEvent", "(Ljava/lang/String;)V", new object[] { eventName } );
		}
		
		public static void EndTimedEvent( string eventName )
		{
			CallVoidFunction( "FlurryEndTimedEvent", "(Ljava/lang/String;)V", new object[] { eventName } );
		}
	}
	
	public class Facebook
	{
		public class User
		{
			public static void Login()
			{
				CallVoidFunction("facebookLogin", "()V", null);
			}
			
			public static bool IsLoggedIn()
			{
				return CallBoolFunction("facebookIsLoggedIn", "()Z", null);
			}
			
			public static string GetUserID()
			{
				return CallStringFunction( "facebookGetUserID", "()Ljava/lang/String;", null);
			}
		}
		
		public class Feed
		{
			public static void Post(string msg)
			{
				CallVoidFunction("facebookPostMessage", "(Ljava/lang/String;)V", new object[] { msg });
			}
		}
		
		public class Scores
		{
			public static void Send( int score )
			{
				 // The int score boxes to a Java int to match "(I)V".
				 CallVoidFunction("facebookPostScore", "(I)V", new object[] { score });
			}
			
			public static void Get()
			{
				CallVoidFunction("facebookGetScores", "()V", null);
			}
		}
		
		public class CustomActions
        {
			public static void MissionComplete( int index )
			{
				CallVoidFunction("facebookRequestMissionCompletedAction", "(I)V", new object[] { index });
			}
        }

        public class Achievements
        {	
            public static void Add( string achievementFileName )
            {
            	CallVoidFunction( "facebookAddAchievement", "(Ljava/lang/String;)V", new object[] { achievementFileName } );
            }
            
            public static void SendBatch()
			{
				CallVoidFunction( "facebookSendAchievementBatch", "()V", null );
			} 
        }
        
		public class Permissions
        {
			public static bool HasPublishPermissions()
            {
                return CallBoolFunction("facebookHasPublishPermissions", "()Z", null);
            }

			public static void RequestPublishPermissions()
            {
                CallVoidFunction("facebookRequestPublishPermissions", "()V", null);
            }
        }
		
	}
	
	/// <summary>
	/// These calls return void, so no purchase result is read back here; AVInAppUnityAmazon handles
	/// the purchase messages it receives as strings.
	/// </summary>
	public class InAppBilling
	{
        public static void RequestPurchase( string SKU )
        {
            CallVoidFunction("requestPurchase", "(Ljava/lang/String;)V", new object[] { SKU } );
        }

        public static void RestorePurchases()
        {
            CallVoidFunction("restorePurchases", "()V", null );
        }

        public static void RequestPurchasePrices()
        {
            CallVoidFunction("requestPurchasePrices", "()V", null );
        }

		/// <summary>
		/// Used by AVInAppUnityAmazon.RequestPurchase with the item's AmazonID.
		/// </summary>
		public static void AmazonRequestPurchase( string sku )
		{	
			CallVoidFunction( "RequestAmazonInAppPurchase", "(Ljava/lang/String;)V", new object[] { sku } );
		}
	}
}
