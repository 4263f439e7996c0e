/*
 * Starts the scene for each platform and checks that the matching ad, rating, social, offer, store
 * and analytics services are created on named root objects. It then drives them and reads what
 * they left in the recorders: AndroidJNI.Calls, AdWhirlBinding.Calls, GUI.Drawn, Social.Reported,
 * Application.OpenedURLs and the debug log. The last tests build single objects to check a few
 * components' start-up work.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlatformTests : GameTest
{
	/// <summary>
	/// The class every Android call must name: the package id followed directly by the activity id.
	/// </summary>
	static readonly string Activity = AVAndroidInterface.packageID + AVAndroidInterface.activityID;

	/// <summary>
	/// Rows give a platform and the service types expected on it. Analytics is null on every
	/// platform but Mac.
	/// </summary>
	[Theory]
	[InlineData("Editor", typeof(AVAdwhirlManagerEditor), typeof(AVRatingsManagerEditor), typeof(AVTwitterEditor), typeof(AVGetJarManagerEditor), typeof(AVInAppUnityWeb), null)]
	[InlineData("Android", typeof(AVAdwhirlManagerAndroid), typeof(AVRatingsManagerAndroid), typeof(AVTwitterUnityAndroid), typeof(AVGetJarManagerWeb), typeof(AVInAppUnityWeb), null)]
	[InlineData("Amazon", typeof(AVAdwhirlManagerAndroid), typeof(AVRatingsManagerAmazon), typeof(AVTwitterUnityAndroid), typeof(AVGetJarManagerAmazon), typeof(AVInAppUnityAmazon), null)]
	[InlineData("iPhone", typeof(AVAdwhirlManagerIOS), typeof(AVRatingsManagerIOS), typeof(AVTwitterUnityIOS), typeof(AVGetJarManagerIOS), typeof(AVInAppUnityWeb), null)]
	[InlineData("Web", typeof(AVAdwhirlManagerWeb), typeof(AVRatingsManagerWeb), typeof(AVTwitterUnityWeb), typeof(AVGetJarManagerWeb), typeof(AVInAppUnityWeb), null)]
	[InlineData("Mac", typeof(AVAdwhirlManagerMac), typeof(AVRatingsManagerMac), typeof(AVTwitterUnityWeb), typeof(AVGetJarManagerWeb), typeof(AVInAppUnityWeb), typeof(FlurryUnityMac))]
	public void StartCreatesThePlatformServices(string platform, Type ads, Type ratings, Type social, Type offers, Type store, Type analytics)
	{
		StartGame(platform);

		AssertService(ads, AVAdwhirlManager.Instance, ads.Name);
		AssertService(ratings, AVRatingsManager.Instance, ratings.Name);
		// The Amazon store's object is named after the base type, which is where StoreTests sends
		// native purchase messages.
		AssertService(store, AVInAppUnity.Instance, store == typeof(AVInAppUnityAmazon) ? "AVInAppUnity" : store.Name);
		Assert.IsType(social, AVTwitterUnity.Instance);
		Assert.IsType(offers, AVGetJarManager.Instance);
		Assert.IsType<AVFacebookWeb>(AVFacebookUnity.Instance);
		Assert.Equal(analytics, IFlurryUnity.Instance == null ? null : IFlurryUnity.Instance.GetType());
		GameObject page = GameObject.Find("/SendToFlashScript");
		// The page bridge, with its component, must exist on Web and only there.
		Assert.Equal(platform == "Web", page != null && page.GetComponent<SendToFlashScript>() != null);
	}

	static void AssertService(Type type, MonoBehaviour service, string name)
	{
		Assert.IsType(type, service);
		// The leading slash makes Find look only among root objects.
		Assert.Same(service.gameObject, GameObject.Find("/" + name));
	}

	[Fact]
	public void AndroidCallsReachTheActivityAndReturnTheDeviceAnswer()
	{
		StartGame("Android");
		// Start-up calls are cleared so that each check sees only its own call.
		AndroidJNI.Calls.Clear();

		AVAndroidInterface.InAppBilling.AmazonRequestPurchase("sku.coins");
		AssertAndroidCall("RequestAmazonInAppPurchase", "(Ljava/lang/String;)V", "sku.coins", "sku.coins");
		Assert.False(AVAndroidInterface.isOnline());
		AssertAndroidCall("isOnline", "()Z", "");
		AVAndroidInterface.Facebook.Scores.Send(42);
		AssertAndroidCall("facebookPostScore", "(I)V", "42", 42);
		// Queries get the default answers here: false, 0 and an empty string.
		Assert.Equal(0, AVAndroidInterface.AdWhirl.GetAdHeight());
		AssertAndroidCall("getAdwhirlHeight", "()I", "");
		Assert.Equal(string.Empty, AVAndroidInterface.Facebook.User.GetUserID());
		AssertAndroidCall("facebookGetUserID", "()Ljava/lang/String;", "");
		// Five requests made five calls, so none of them made an extra native call.
		Assert.Equal(5, AndroidJNI.Calls.Count);
	}

	static void AssertAndroidCall(string method, string signature, string logged, params object[] args)
	{
		// Only the latest call and log line are read, so this must come right after the single
		// call it checks.
		AndroidJNI.Call call = AndroidJNI.Calls[AndroidJNI.Calls.Count - 1];
		Assert.Equal(Activity, call.ClassName);
		Assert.Equal(method, call.Method);
		Assert.Equal(signature, call.Signature);
		// With no arguments, params gives an empty array, which must match a call made with none.
		Assert.Equal(args, call.Args);
		Assert.Equal("AVAndroidInterface: " + method + "(" + logged + ")", Debug.History[Debug.History.Count - 1]);
	}

	static List<string> AndroidMethods()
	{
		return AndroidJNI.Calls.ConvertAll(delegate(AndroidJNI.Call c) { return c.Method; });
	}

	[Fact]
	public void EditorBannerIsDrawnRedAtTheBottomOrTopUntilHidden()
	{
		StartGame("Editor");
		AVAdwhirlManager banner = AVAdwhirlManager.Instance;

		banner.ShowAdvertAtBase();
		SceneStandIn.Frame(0.1f);
		GUI.Drawing drawn = Assert.Single(GUI.Drawn);
		// The banner is 640 by 90 and drawn at y 870, so its bottom edge lies at 870 + 90 = 960.
		Assert.Equal(new Rect(0, 870, 640, 90), drawn.position);
		Assert.Equal(Color.red, ((Texture2D)drawn.image).GetPixel(0, 0));
		banner.ShowAdvertAtTop();
		SceneStandIn.Frame(0.1f);
		// At the top it is still a single drawing, now at y 0.
		Assert.Equal(0f, Assert.Single(GUI.Drawn).position.y);
		Assert.True(banner.IsAdvertShowing());
		Assert.Equal(90, banner.GetAdvertHeight());

		banner.HideAdvert();
		SceneStandIn.Frame(0.1f);
		Assert.Empty(GUI.Drawn);
		Assert.False(banner.IsAdvertShowing());
	}

	[Fact]
	public void AndroidBannerSetsItsKeyAndSendsOnlyStateChanges()
	{
		StartGame("Android");
		// Start-up sends only the key setup call.
		Assert.Equal(new[] { "SetupAdvertsWithKey" }, AndroidMethods());
		AndroidJNI.Calls.Clear();
		AVAdwhirlManager banner = AVAdwhirlManager.Instance;

		banner.ShowAdvertAtBase();
		banner.ShowAdvertAtBase();
		banner.ShowAdvertAtTop();
		banner.HideAdvert();
		banner.HideAdvert();
		banner.ShowAdvertAtTop();

		Assert.Equal(0, banner.GetAdvertHeight());
		// A repeated show or hide adds no call. The height is asked of the activity, which answers
		// 0.
		Assert.Equal(new[] { "showAds", "adsToBase", "hideAds", "showAds", "adsToTop", "getAdwhirlHeight" }, AndroidMethods());
	}

	[Fact]
	public void IOSBannerStartsOnceAndKeepsTheLastPolledHeight()
	{
		StartGame("iPhone");
		AVAdwhirlManager banner = AVAdwhirlManager.Instance;

		banner.ShowAdvertAtBase();
		// The height reads 0 until frames poll it. After 0.2 s it is 50, and it keeps 50 after the
		// banner is hidden.
		Assert.Equal(0, banner.GetAdvertHeight());
		Program.RunFrames(0.2f);
		Assert.Equal(50, banner.GetAdvertHeight());
		banner.HideAdvert();
		Program.RunFrames(0.2f);
		Assert.Equal(50, banner.GetAdvertHeight());
		banner.ShowAdvertAtTop();

		// Init is recorded first, at start-up. After it there is one create per show and one
		// destroy per hide, False for the base request and True for the top.
		Assert.StartsWith("init ", AdWhirlBinding.Calls[0]);
		Assert.Equal(new[] { "createBanner False", "destroyBanner", "createBanner True" }, AdWhirlBinding.Calls.GetRange(1, AdWhirlBinding.Calls.Count - 1));
	}

	[Theory]
	[InlineData("Editor")]
	[InlineData("Android")]
	[InlineData("Amazon")]
	[InlineData("iPhone")]
	[InlineData("Mac")]
	public void AskToRateRemembersAndSavesTheAsk(string platform)
	{
		StartGame(platform);
		AndroidJNI.Calls.Clear();
		AVRatingsManager ratings = AVRatingsManager.Instance;

		Assert.False(ratings.HasRated());
		// Asking marks the player as asked in PlayerData and in prefs. Only the Editor logs the
		// ask, and only Android calls the activity, with two string arguments.
		ratings.AskToRate();

		Assert.True(ratings.HasRated());
		Assert.Equal(1, PlayerData.AskedToRate);
		Assert.Equal(1, PlayerPrefs.GetInt("AskedToRate"));
		Assert.Equal(platform == "Editor", Debug.History.Contains("Asking to rate"));
		if (platform == "Android")
		{
			Assert.Equal("showRateQuestion", Assert.Single(AndroidJNI.Calls).Method);
			Assert.Equal("(Ljava/lang/String;Ljava/lang/String;)V", AndroidJNI.Calls[0].Signature);
		}
		else
		{
			Assert.Empty(AndroidJNI.Calls);
		}
	}

	[Fact]
	public void AndroidSocialCallsReachThePlugIn()
	{
		StartGame("Android");
		AndroidJNI.Calls.Clear();

		AVTwitterUnity.Instance.Login();
		// IsLoggedIn is a native call too and gets the default false.
		Assert.False(AVTwitterUnity.Instance.IsLoggedIn());
		AVTwitterUnity.Instance.PostMessage("Hello");

		Assert.Equal(new[] { "twitterLogin", "twitterIsLoggedIn", "twitterPostMessage" }, AndroidMethods());
		Assert.Equal(new object[] { "Hello" }, AndroidJNI.Calls[2].Args);
	}

	[Fact]
	public void EditorSocialCallsAreLogged()
	{
		StartGame("Editor");
		Debug.History.Clear();

		AVTwitterUnity.Instance.Login();
		AVTwitterUnity.Instance.PostMessage("Hello");

		Assert.Equal(new[] { "Twitter Logging In", "Twitter posting message: Hello" }, Debug.History);
	}

	[Theory]
	[InlineData("Editor")]
	[InlineData("Mac")]
	public void AnalyticsEventsAreLoggedAndHandedToThePlatformPlugIn(string platform)
	{
		StartGame(platform);
		RecordingAnalytics recorder = null;
		if (platform == "Mac")
		{
			Assert.IsType<FlurryUnityMac>(IFlurryUnity.Instance);
			// On Mac the plug-in is swapped for a recorder after start, so raw arguments can be
			// compared with the log.
			IFlurryUnity.Instance = recorder = new RecordingAnalytics();
		}
		Debug.History.Clear();

		Flurry.TrackEvent("Open");
		Flurry.TrackEvent("Buy", "10", "Coins");
		Flurry.TrackEvent("Nav", "Store", "Button", "Menu", "From");
		Flurry.TrackTimedEvent("Run");
		Flurry.TrackEndTimedEvent("Run");

		// The log pairs each name with its value, which is passed first: ("Buy", "10", "Coins")
		// logs "Buy Coins=10". Timed events log start and end.
		Assert.Equal(new[] { "Flurry: Open", "Flurry: Buy Coins=10", "Flurry: Nav Button=Store From=Menu", "Flurry: start Run", "Flurry: end Run" }, Debug.History);
		if (recorder != null)
		{
			Assert.Equal(new[] { "Open", "Buy 10 Coins", "Nav Store Button Menu From", "start Run", "end Run" }, recorder.Events);
		}
	}

	[Fact]
	public void MainMenuReportsEachCompletedAchievement()
	{
		PlayerPrefs.SetInt(AchievementKey(1), 1);
		// Only 1 and 20 are expected: 7 is stored as 0, and 21, though stored as 1, must not be
		// reported.
		PlayerPrefs.SetInt(AchievementKey(7), 0);
		PlayerPrefs.SetInt(AchievementKey(20), 1);
		PlayerPrefs.SetInt(AchievementKey(21), 1);

		StartGame("iPhone");

		Assert.Equal(new[] { AchievementKey(1), AchievementKey(20) }, Social.Reported);
	}

	[Fact]
	public void WebPageBridgeKeepsTheResponderAndOpensThePortal()
	{
		StartGame("Web");
		GameObject bridge = GameObject.Find("/SendToFlashScript");
		object responder = new object();

		// SendMessage hands the object to the method, and the bridge must keep that same instance.
		bridge.SendMessage("SetResponder", responder);
		bridge.SendMessage("OpenBox10");

		Assert.Same(responder, bridge.GetComponent<SendToFlashScript>().responder);
		Assert.StartsWith("http://www.evratro.example/", Assert.Single(Application.OpenedURLs));
	}

	[Fact]
	public void PageBridgeRenamesItsObjectOnStart()
	{
		GameObject bridge = new GameObject("Bridge");
		bridge.AddComponent<SendToFlashScript>();

		// One frame runs Start, which renames the object; the platform test finds the bridge by
		// that name.
		SceneStandIn.Frame(0.1f);

		Assert.Equal("SendToFlashScript", bridge.name);
	}

	[Fact]
	public void ResolutionManagerActivatesItsRootAt960()
	{
		GameObject go = new GameObject();
		go.SetActive(false);

		// Adding the component to an inactive object activates it and leaves a UIRoot with manual
		// height 960.
		go.AddComponent<NGUIResolutionManager>();

		Assert.True(go.activeSelf);
		Assert.Equal(960, go.GetComponent<UIRoot>().manualHeight);
	}

	[Fact]
	public void PooledObjectCachesOnceAndCollectsAllRenderers()
	{
		GameObject root = new GameObject("Pooled");
		MeshRenderer own = root.AddComponent<MeshRenderer>();
		GameObject child = Child(root, "Child");
		MeshRenderer hidden = child.AddComponent<MeshRenderer>();
		child.SetActive(false);
		MeshRenderer inner = Child(child, "Inner").AddComponent<MeshRenderer>();

		// Adding the component runs Awake. It caches the object and transform and collects every
		// renderer in the tree in tree order, including the inactive child and its child.
		PooledObject pooled = root.AddComponent<PooledObject>();
		Assert.Same(root, pooled.gameObjCached);
		Assert.Same(root.transform, pooled.transformCached);
		Assert.Equal(new[] { own, hidden, inner }, pooled.Renderers);

		pooled.gameObjCached = child;
		pooled.transformCached = child.transform;
		// A second Awake keeps caches already set but collects renderers again from the cached
		// object, so the root's own renderer drops out.
		root.SendMessage("Awake");
		Assert.Same(child, pooled.gameObjCached);
		Assert.Equal(new[] { hidden, inner }, pooled.Renderers);
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	[Fact]
	public void ProfilerStopLogsTheElapsedTime()
	{
		AVStopWatchProfiler profiler = new AVStopWatchProfiler("Load");

		profiler.Stop();

		// The pattern accepts decimal, grouped or exponent numbers before " ms".
		Assert.Matches(@"^Profiler Stopping \[Load\]: [0-9.,E+-]+ ms$", Debug.History[Debug.History.Count - 1]);
	}

	/// <summary>
	/// Records each call's arguments joined by spaces in the order given, for comparison with the
	/// reformatted log lines.
	/// </summary>
	class RecordingAnalytics : IFlurryUnity
	{
		public readonly List<string> Events = new List<string>();

		public override void TrackEvent(string eventName)
		{
			Events.Add(eventName);
		}

		public override void TrackEvent(string eventName, string ValueA, string NameA)
		{
			Events.Add(eventName + " " + ValueA + " " + NameA);
		}

		public override void TrackEvent(string eventName, string ValueA, string NameA, string ValueB, string NameB)
		{
			Events.Add(eventName + " " + ValueA + " " + NameA + " " + ValueB + " " + NameB);
		}

		public override void TrackTimedEvent(string eventName)
		{
			Events.Add("start " + eventName);
		}

		public override void TrackEndTimedEvent(string eventName)
		{
			Events.Add("end " + eventName);
		}
	}
}
