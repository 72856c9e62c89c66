/*
 * Runs the Facebook session as one persistent object: Awake allocates the shared static ID lists,
 * starts FB.Init and checks connectivity, and SetInit or a login result leads to OnLoggedIn, which
 * may run a pending share and then fetches app requests. RefreshRequests stores the raw Graph
 * response and the parsed RequestData list, which NoOfRequests and RemoveIDsCount count. Sharing
 * posts to /me/feed when the token holds publish_actions, and otherwise prompts for that
 * permission and falls back to the FB.ShareLink dialog. Both share paths add coins to PlayerPrefs,
 * and the static SharedDone flag limits the config bonus. Static events tell other objects about
 * login state and closing popups.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Net;
using System.Threading;
using Facebook.Unity;
using System.Xml;

public class FBMainMenu : MonoBehaviour
{
	public const string GAME_NAME = "Truck Adventure 2016";
	public const string GAME_CAPTION = "I'm Playing Truck Adventure 2016";
	public GameObject FriendPrefab;
	public GameObject FriendRequestPrefab;
	public string LifeObjectID;
	public TextMesh ScoreTextMesh;
	/// <summary>
	/// These static lists are null until an Awake runs setDefaults, which replaces them with new
	/// empty lists each time an instance wakes.
	/// </summary>
	public static List<FriendsDetails> InvitableFriends;
	public static List<FriendsDetails> PlayingFriends;
	public static List<string> InvitionIds;
	public static List<string> AskLifeIds;
	public static List<string> SendLifeIds;
	public static List<string> AcceptLifeIds;
	public static List<string> RemovedRequestIDS;
	public static List<string> SendRequestIds;
	public static List<string> AcceptRequestIds;
	public static List<string> AppFriendIds;
	/// <summary>
	/// Built when the type loads and never reset by setDefaults, so names persist across instances
	/// and scenes.
	/// </summary>
	public static Dictionary<string, string> PlayerNames = new Dictionary<string, string> ();

	public static bool IsInstantiatedFriendsListPopup;
	public GameObject FriendsListPopup;

	public static int ActiveFriendsList;
	public static int ActiveRequestsList;
	public static bool IsFBPopupOpened;
	public GameObject RequestListPopupPrefab;
	public GameObject RequestPopup;
	public Texture DummyTex;
	public static bool IsInternetON;

	private static List<object> friends = null;
	private static List<object> invitableFriends = null;
	private static Dictionary<string, string> profile = null;
	private static List<object> scores = null;

	public GameObject[] ScrollAreas;
	private bool haveUserPicture = false;
	private float tournamentLength = 0;
	private int mainMenuLevel = 0;
	private string popupMessage = null;
	private float popupTime = 0;
	private float popupDuration = 0;
	private List<RequestData> requestsDetails;

	public static Dictionary<string, Texture> friendImages = new Dictionary<string, Texture> ();

	private float currentNormalY;
	private float currentInviteY;

	private static Thread thread;

	private Vector2 scrollPosition = Vector2.zero;
	private int tournamentWidth = 512;

	private string recentFBRequestsResult = string.Empty;
	/// <summary>
	/// Graph query for the user's id and first name plus up to 30 friends and 30 invitable friends,
	/// each with a 128x128 picture.
	/// </summary>
	private string meQueryString = "/me?fields=id,first_name,friends.limit(30).fields(first_name,id,picture.width(128).height(128)),invitable_friends.limit(30).fields(first_name,id,picture.width(128).height(128),devices)";
	private string LastResponse = string.Empty;


	public delegate void LoggedIn (bool loggedIn);

	/// <summary>
	/// Raised with the current FB.IsLoggedIn from SetInit, HandleResultLogin and a logout in
	/// LoginEventHandler.
	/// </summary>
	public static event LoggedIn LoggedInEvent;

	public delegate void SelectFriend (bool isSelected);

	public static event SelectFriend SelectFriendEvent;

	public delegate void Popup ();

	public static event Popup PopupEvent;

	public static event Popup RequestPopupEvent;

	public static event Popup ClosePopupEvent;

	public static event Popup CloseRequestPopupEvent;

	public delegate void CloseFBPopup ();

	public static event CloseFBPopup CloseFBPopupEvent;

	private static FBMainMenu _instance;

	/// <summary>
	/// Looks up an existing component in the scene first, and only when none is found creates a new
	/// GameObject carrying this component and DontDestroy.
	/// </summary>
	public static FBMainMenu Instance {
		get {
			// Unity's object truthiness treats a destroyed component as missing, so a destroyed
			// instance is looked up or created again.
			if (!_instance) {
				_instance = FindObjectOfType (typeof(FBMainMenu)) as FBMainMenu;
			}
			if (!_instance) {
				_instance = new GameObject ().AddComponent<FBMainMenu> ();
				_instance.gameObject.AddComponent<DontDestroy> ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Once a request fetch has succeeded this gives RemoveIDsCount; otherwise it counts the
	/// requests whose AskingFor lacks "Invite", e.g. 4 requests with 1 invite give 3.
	/// </summary>
	public int NoOfRequests {
		get {
			if (requestsDetails == null) {
				requestsDetails = new List<RequestData> ();
			}
			// In this class requestsDetails is filled only together with recentFBRequestsResult,
			// so before a successful fetch the path below counts the empty list and returns 0.
			if (!string.IsNullOrEmpty (recentFBRequestsResult)) {
				return (RemoveIDsCount ());
			}

			int count = requestsDetails.Count;
			foreach (RequestData data in requestsDetails) {
				if (data.AskingFor.Contains ("Invite")) {
					count--;
				}
			}
			return count;
		}
	}

	/// <summary>
	/// This subtracts each request that is a removed ID or an "Invite" once, even when it is both.
	/// Example: 5 requests, 1 removed, 1 invite gives 3. It needs setDefaults to have run so
	/// RemovedRequestIDS is not null.
	/// </summary>
	public int RemoveIDsCount ()
	{
		int count = 0;
		foreach (RequestData data in requestsDetails) {
			Debug.Log ("request data : " + data.AskingFor);
			if (RemovedRequestIDS.Contains (data.RequestID) || data.AskingFor.Contains ("Invite")) {
				count++;
			}
		}
		return (requestsDetails.Count - count);
	}

	public void TwitterShare (string info, string url)
	{
		// Each share method joins info and url with a newline and passes the text to a static Java
		// method through AndroidJavaClass, which needs an Android build; the using block disposes
		// the class handle.
		using (AndroidJavaClass myObject = new AndroidJavaClass ("com.bribevia.moregames.webViewClass")) {
			myObject.CallStatic ("shareTwitter", info + "\n" + url);
		}
	}

	public void WhatsappShare (string info, string url)
	{
		using (AndroidJavaClass myObject = new AndroidJavaClass ("com.bribevia.moregames.webViewClass")) {
			myObject.CallStatic ("WhatsAppShare", info + "\n" + url);
		}
	}

	public void FBMessangerShare (string info, string url)
	{
		using (AndroidJavaClass myObject = new AndroidJavaClass ("com.bribevia.moregames.webViewClass")) {
			myObject.CallStatic ("shareFBMessenger", info + "\n" + url);
		}
	}

	/// <summary>
	/// Default share address, replaced by getDynamicGameURL when the config holds a shareLink node.
	/// </summary>
	string GAME_URL = "http://share.example/truckadventure2016/fb/";
	public string GAME_ICON_URL = string.Empty;
	public Uri GAME_ICON_URL_URI = new Uri ("https://lh3.googleusercontent.com/Kc81dmnz8_UQPPZd70FbmEG8EkZUORFDrL0hjLRHf9iHqGGUeitcVy3GMNjgILFWhpw=w300");
	public Uri GAME_URL_URI = new Uri ("https://play.google.com/store/apps/details?id=com.ralvitro.truckadventure2016");


	/// <summary>
	/// setDefaults runs before FB.Init so the lists exist before any SDK callback, and
	/// DontDestroyOnLoad keeps the object across scene loads.
	/// </summary>
	private void Awake ()
	{
		Util.Log ("Awake");
		setDefaults ();
		DontDestroyOnLoad (gameObject);
		// SetInit runs when SDK initialisation completes; OnHideUnity runs when SDK UI hides or
		// shows the game.
		FB.Init (SetInit, OnHideUnity);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The connectivity check makes a blocking web request on the main thread during Awake.
		IsInternetON = HasInternetConnection ();
	}

	private void setDefaults ()
	{
		InvitableFriends = new List<FriendsDetails> ();
		PlayingFriends = new List<FriendsDetails> ();
		InvitionIds = new List<string> ();
		AppFriendIds = new List<string> ();
		AskLifeIds = new List<string> ();
		SendLifeIds = new List<string> ();
		AcceptLifeIds = new List<string> ();
		requestsDetails = new List<RequestData> ();
		SendRequestIds = new List<string> ();
		AcceptRequestIds = new List<string> ();
		RemovedRequestIDS = new List<string> ();
	}

	private void SetInit ()
	{
		Util.Log ("SetInit");
		enabled = true;

		// A token left from an earlier session counts as logged in, so OnLoggedIn, and any pending
		// share, runs straight after init.
		if (FB.IsLoggedIn) {
			Util.Log ("Already logged in");
			OnLoggedIn ();
			loadingState = LoadingState.WAITING_FOR_INITIAL_PLAYER_DATA;
		} else {
			loadingState = LoadingState.DONE;
		}
		if (LoggedInEvent != null)
			LoggedInEvent (FB.IsLoggedIn);
	}

	private void OnHideUnity (bool isGameShown)
	{
		Util.Log ("OnHideUnity");
		if (!isGameShown) {
			// Stops game time while SDK UI covers the game and restores normal speed when it
			// returns.
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// Set elsewhere to ask for a share once login finishes; OnLoggedIn clears it before sharing,
	/// so the share runs once.
	/// </summary>
	public static bool IsShareOnLoggedIn;
	public static bool OpenPopupOnLoggedIn;
	private void OnLoggedIn ()
	{
		Util.Log ("---- FBMainmenu Logged in. ID: " + AccessToken.CurrentAccessToken.UserId);

		if (IsShareOnLoggedIn) {
			IsShareOnLoggedIn = false;
			// InviteFbShare selects InviteShare; otherwise ShareLevelComplete runs only when
			// neither named popup object is in the scene.
			if (!FBLoginButton.Obj.InviteFbShare) {
				if (GameObject.Find ("FBShareBeatedpopup")) {
				} else
					if (GameObject.Find ("Fact_share")) {
					} else {
						ShareLevelComplete ();
					}
			} else {
				InviteShare ();
			}
		}
		RefreshRequests ();

		QueryScores ();
		PushNotificator.setPushTag ("FB", "1");
	}

	private void QueryScores ()
	{
	}

	public void ShareLevelComplete ()
	{
		ApiShare ();
	}

	public void ShareLevelCompleteNormal ()
	{
		Debug.Log ("lvl complete Normal share");

		getDynamicGameURL ();

		string msg = "Yes! I cleared Level "+ LevelCompleteHandler.unlocklevel +" in Truck Adventure 2016, Play for free and see how you measure up!";
		
		FB.ShareLink (GAME_URL_URI, GAME_CAPTION, msg, GAME_ICON_URL_URI, ShareCallBack);
	}

	/// <summary>
	/// Reads the first gameconfigs/shareLink node: urlFB2 is required and urlICON is optional. Any
	/// exception, such as a missing node or an unparsable address, is logged, and fields assigned
	/// before it keep their new values. Example: a valid urlFB2 with no urlICON updates
	/// GAME_URL_URI, then new Uri on an empty GAME_ICON_URL throws, so the icon URI stays
	/// unchanged.
	/// </summary>
	private void getDynamicGameURL ()
	{
		try {
			if (gameConfigs.mee && gameConfigs.mee.xmlDoc != null) {
				XmlNode node = gameConfigs.mee.xmlDoc.SelectNodes ("gameconfigs/shareLink") [0];
				GAME_URL = node.Attributes.GetNamedItem ("urlFB2").Value;
				GAME_URL_URI = new Uri (GAME_URL);
				if (node.Attributes.GetNamedItem ("urlICON") != null) {
					GAME_ICON_URL = node.Attributes.GetNamedItem ("urlICON").Value;
				}
				GAME_ICON_URL_URI = new Uri (GAME_ICON_URL);
			}
		} catch (Exception) {
			Debug.Log ("FBLog xml error get Dynamic ShareLink");
		}
	}
	public void InviteShare ()
	{
		getDynamicGameURL ();
		
		string msg = "Yes! I cleared Level " + LevelCompleteHandler.unlocklevel + " in Truck Adventure 2016, Play for free and see how you measure up!";
		FB.ShareLink (GAME_URL_URI, GAME_CAPTION, msg, GAME_ICON_URL_URI, ShareCallBack);
	}

	private void ShareCallBack (IShareResult response)
	{
		if ((response.Error == null || response.Error == string.Empty) && !response.Cancelled) {
			BikeSelectionHandler.mee.totalCoins = BikeSelectionHandler.mee.totalCoins + GameConfigs2015.FBShare_Coins;
			SelectCar.Instance.totalCost.text = string.Empty + BikeSelectionHandler.mee.totalCoins;
			UnityEngine.PlayerPrefs.SetInt (gameEnum.Score, BikeSelectionHandler.mee.totalCoins);
			PushNotificator.setPushTag ("FBSh", "1");
			// Null or empty Error, not cancelled, counts as success. FBShare_Coins is always added
			// to the saved score. The isFBShareCoinsGive bonus needs more than 10 unlocked levels and
			// a nonzero config, and then pays once per run through SharedDone.
			if (UnityEngine.PlayerPrefs.GetInt (GlobalVariables.sTotalUnlockedLevels) <= 10 || gameConfigs.isFBShareCoinsGive == 0) {
				gameConfigs.mee.jarToast ("Successfully shared..!");
			}
			else if(!SharedDone)
			{
				SharedDone = true;
				int	coins = UnityEngine.PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable);
				coins += gameConfigs.isFBShareCoinsGive;
				UnityEngine.PlayerPrefs.SetInt(GlobalVariables.sCoinsAvaliable, coins);
				gameConfigs.mee.jarToast ("Successfully shared..! \n Here are "+gameConfigs.isFBShareCoinsGive+" coins to boost your truck ride!");
			}else {
				gameConfigs.mee.jarToast ("Successfully shared....!");
			}
		}
	}

	/// <summary>
	/// On error the previous data is kept. On success both the raw string and the parsed list are
	/// replaced, which switches NoOfRequests to RemoveIDsCount.
	/// </summary>
	private void RequestsCallback (IGraphResult result)
	{
		Util.Log ("RequestsCallback FB" + result.RawResult);
		if (result.Error != null) {
			Util.Log ("RequestsCallback FB:" + result.Error);
		} else {
			Util.Log ("FB requests data : " + result.RawResult);
			recentFBRequestsResult = result.RawResult;
			requestsDetails = Util.DeserializeRequests (recentFBRequestsResult);
		}
	}

	/// <summary>
	/// True for points in the rightmost tournamentWidth pixels, e.g. x above 1408 on a 1920-wide
	/// screen.
	/// </summary>
	private bool IsInTournamentArea (Vector2 p)
	{
		return p.x > Screen.width - tournamentWidth;
	}

	/// <summary>
	/// Clamps the offset to 0..tournamentLength minus Screen.height. The upper clamp runs first, so
	/// with content 800 tall on a 1080 screen the limit is -280 and the lower clamp then sets 0.
	/// </summary>
	private void ScrollTournament (float delta)
	{
		scrollPosition.y += delta;
		if (scrollPosition.y > tournamentLength - Screen.height) {
			scrollPosition.y = tournamentLength - Screen.height;
		}
		if (scrollPosition.y < 0) {
			scrollPosition.y = 0;
		}
	}


	public void RefreshRequests ()
	{
		if (FB.IsLoggedIn) {
			Debug.Log ("FB refresh requests");
			// The request goes out only while logged in, with the current token added to the query
			// string, and RequestsCallback handles the reply.
			FB.API ("/me/apprequests?access_token=" + AccessToken.CurrentAccessToken.TokenString, HttpMethod.GET, RequestsCallback);
		} else {
			Debug.Log ("FB apprequests not possible ulogin=" + FB.IsLoggedIn);
		}
	}

	private enum LoadingState
	{
		WAITING_FOR_INIT,
		WAITING_FOR_INITIAL_PLAYER_DATA,
		DONE
	};

	/// <summary>
	/// Set only in SetInit in this class: waiting for player data when a token already exists, DONE
	/// otherwise.
	/// </summary>
	LoadingState loadingState = LoadingState.WAITING_FOR_INIT;

	private bool isExitPageShown = false;

	static string[] AllFactsNew_txt = { "The 9th of December every year is celebrated as the National Pastry Day.","The world’s largest wedding cake weighs 6.818 tonnes! That's as heavy as an African elephant!","India is the world’s largest consumer of sugar.","The English chocolate company Cadbury made the first chocolate bar in the world in 1842.","The world’s most expensive donut  is made of 24k edible gold, edible diamonds and aged chocolate balsamic vinegar"};
	/// <summary>
	/// Static and shared by ShareCallBack and ApiShare, so a bonus paid by either blocks the
	/// other's bonus until the app restarts.
	/// </summary>
	public static bool SharedDone = false;

	Vector2 mouseLastPos = Vector2.zero;
	bool mouseDragging = false;
	Vector2 buttonPos = Vector2.zero;
	/// <summary>
	/// PlayerPrefs key that HandleResultLogin sets to 1 after the first successful login.
	/// </summary>
	public static string FBLOGIN_FIRSTTIME = "fblogindone";
	public string ObjectName;
	
	public static bool ShoouldShowScores = false;

	private static readonly List<string> publishPermissions = new List<string> {"publish_actions"};

	/// <summary>
	/// With publish_actions the link is posted to /me/feed. Without it the user is prompted once;
	/// if the grant succeeds ApiShare runs again on the posting branch, otherwise the ShareLink
	/// dialog is used, so there is no loop.
	/// </summary>
	public void ApiShare (System.Action callback = null)
	{
		Debug.Log ("--- ApiShare --------");
		if (HavePublishActions) {
			// Resets the link to the default first, so a failed config read still posts a working
			// link.
			GAME_URL_URI = new Uri ("http://share.example/truckadventure2016/fb/");
			getDynamicGameURL ();

			string message;
			if (UnityEngine.Application.loadedLevelName == "TruckSelection") {
				message = "I love playing Truck Adventure 2016...Play for free and see how you measure up! ";
			} else {
				message = "Yes! I cleared Level "+ LevelCompleteHandler.unlocklevel +" in Truck Adventure 2016, Play for free and see how you measure up!";
			}
			
			var apiQuery = "/me/feed";
			var apiMethod = HttpMethod.POST;
			// The link is the base URI text plus index.php with the escaped game name and message
			// as id and msg, so spaces become %20.
			var parameters = new Dictionary<string, string> {
				{"link", GAME_URL_URI + "index.php?id=" + Uri.EscapeDataString ("Truck Adventure 2016") + "&msg=" + Uri.EscapeDataString (message) }
			};
			FB.API (apiQuery, apiMethod, delegate(IGraphResult result) {
				// A null or empty Error counts as success; a failed post shows no message and
				// gives no coins.
				if(result.Error == null || result.Error == string.Empty) {
					// On the TruckSelection scene a success always adds 5000 coins. Elsewhere, 10
					// or fewer unlocked levels or a zero config give only a toast; otherwise the
					// config bonus is paid once per run.
					if (UnityEngine.PlayerPrefs.GetInt (GlobalVariables.sTotalUnlockedLevels) <= 10 || gameConfigs.isFBShareCoinsGive == 0) {
						if(UnityEngine.Application.loadedLevelName == "TruckSelection") {
							int	coins = UnityEngine.PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable);
							coins += 5000;
							UnityEngine.PlayerPrefs.SetInt(GlobalVariables.sCoinsAvaliable, coins);
							gameConfigs.mee.jarToast ("Successfully shared..! \n Here are "+ 5000 +" coins to boost your truck ride!");
						}else
							gameConfigs.mee.jarToast ("Successfully shared..! ");
					}else if(UnityEngine.Application.loadedLevelName == "TruckSelection") {
						int	coins = UnityEngine.PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable);
						coins += 5000;
						UnityEngine.PlayerPrefs.SetInt(GlobalVariables.sCoinsAvaliable, coins);
						gameConfigs.mee.jarToast ("Successfully shared..! \n Here are "+ 5000 +" coins to boost your truck ride!");
					} else if(!SharedDone){
						SharedDone = true;
						int	coins = UnityEngine.PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable);
						coins += gameConfigs.isFBShareCoinsGive;
						UnityEngine.PlayerPrefs.SetInt(GlobalVariables.sCoinsAvaliable, coins);
						gameConfigs.mee.jarToast ("Successfully shared..! \n Here are "+gameConfigs.isFBShareCoinsGive+" coins to boost your truck ride!");
					}
					else{
						gameConfigs.mee.jarToast ("Successfully shared...!");
					}
					PushNotificator.setPushTag ("FBShapi", "1");
				}
				return;
			}, parameters);
		} else {
			PromptForPublish (delegate () {
				if (HavePublishActions) {
					ApiShare ();
				} else {
					ShareLevelCompleteNormal ();
				}
			});
		}
	}




	/// <summary>
	/// The callback runs whether the login succeeded or not, so callers must check
	/// HavePublishActions themselves.
	/// </summary>
	public static void PromptForPublish (System.Action callback = null)
	{
		FB.LogInWithPublishPermissions (publishPermissions, delegate(ILoginResult result) {
			Debug.Log ("LoginCallback");
			if (FB.IsLoggedIn) {
				Debug.Log ("Logged in with ID: " + AccessToken.CurrentAccessToken.UserId
					+ "\nGranted Permissions: " + Utilities.ToCommaSeparateList (AccessToken.CurrentAccessToken.Permissions));
			} else {
				if (result.Error != null) {
					Debug.LogError (result.Error);
				}
				Debug.Log ("Not Logged In");
			}
			if (callback != null)
				callback ();
		});
	}
	
	/// <summary>
	/// True only when logged in and publish_actions is among the granted permissions. The setter is
	/// empty, so assignments have no effect.
	/// </summary>
	public static bool HavePublishActions
	{
	    get
	    {
	        return (FB.IsLoggedIn && (AccessToken.CurrentAccessToken.Permissions as List<string>).Contains("publish_actions"));
	    }
	    private set {}
	}





	/// <summary>
	/// Invokes every close handler and returns true when any is subscribed, telling the back-key
	/// caller that a popup took the press.
	/// </summary>
	public static bool OnEscape() {
		if(CloseFBPopupEvent != null) {
			CloseFBPopupEvent();
			return true;
		}
		return false;
	}


	//login related methods and events
	private void OnEnable() {
		// The login button's event is handled only while this component is enabled; OnDisable and
		// OnDestroy remove the handler.
		FBLoginButton.LoginEvent += LoginEventHandler;
	}

	private void OnDisable() {
		FBLoginButton.LoginEvent -= LoginEventHandler;
	}

	private void OnDestroy() {
		FBLoginButton.LoginEvent -= LoginEventHandler;
	}

	/// <summary>
	/// Toggles the session: logs in with read permissions when logged out, or logs out and raises
	/// LoggedInEvent(false). Login is asynchronous, so the flag below stays false after a login
	/// request until HandleResultLogin updates it.
	/// </summary>
	public void LoginEventHandler() {
		if(!FB.IsLoggedIn) {
			List<string> permissions = new List<string>();
			permissions.Add("public_profile");
			permissions.Add("email");
			permissions.Add("user_friends");
			FB.LogInWithReadPermissions(permissions, HandleResultLogin);
		} else {
			FB.LogOut();
			if(LoggedInEvent != null) {
				LoggedInEvent(false);
			}
		}
		gameConfigs.IsFBLoggedIn	= FB.IsLoggedIn;
	}

	/// <summary>
	/// LoggedInEvent fires for errors and cancels too, before the result is classified. OnLoggedIn
	/// and RefreshRequests run only for a non-empty raw result with no error and no cancel.
	/// </summary>
	private void HandleResultLogin(ILoginResult result) {
		LastResponse = string.Empty;
		if (result == null) {
			LastResponse = "Null Response\n";
			return;
		}
		if (LoggedInEvent != null) {
			LoggedInEvent (FB.IsLoggedIn);
		}

		if (!string.IsNullOrEmpty (result.Error)) {
			LastResponse = "Error Response:\n" + result.Error;
		} else if (result.Cancelled) {
			LastResponse = "Cancelled Response:\n" + result.RawResult;
		} else if (!string.IsNullOrEmpty (result.RawResult)) {
			LastResponse = "Success Response:\n" + result.RawResult;
			if(FB.IsLoggedIn) {
				OnLoggedIn();	
				if(PlayerPrefs.GetInt(FBLOGIN_FIRSTTIME, 0) == 0){
					PlayerPrefs.SetInt(FBLOGIN_FIRSTTIME, 1);
				}
				
				if(Application.loadedLevelName == "Menu") {
				}
			}
			RefreshRequests ();
			gameConfigs.IsFBLoggedIn	= FB.IsLoggedIn;
		}else{
			LastResponse = "Empty Response\n";
		}
		
		Debug.Log("HandleResultLogin FB="+LastResponse);
	}

	public void Like(string likeID)
	{
		// Posts to likeID plus "/likes" and only logs the outcome.
		FB.API (likeID + "/likes", HttpMethod.POST, delegate(IGraphResult result) {
			if (result.Error != null) {
				Util.LogError ("Like error: " + result.Error);
			} else {
				Debug.Log ("FBLog like finished: ");
			}
		});
	}

	public static void LikeONFB()
	{
		Application.OpenURL ("fb://page/YOUR_PAGE_ID");
	}

	public static bool HasInternetConnection()
	{
		// Only carrier or LAN reachability leads to the real request; with no network it returns
		// false without any web call.
		if ((Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) || (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork))
		{
			Debug.Log ("Has internet... Check Authentication");
			return CheckAuthentication ();
		}
		return false;
	}
	 
	// The page the internet check reads; a run or test may point it at a page on this machine.
	public static string AuthenticationURL = "http://www.google.com";

	/// <summary>
	/// Returns true when the page opens, with both the stream and the client disposed, and false on
	/// any exception. It blocks the calling thread until the request ends.
	/// </summary>
	private static bool CheckAuthentication()
	{
		var webClient = new WebClient ();
		try
		{
			using (webClient)
			using (webClient.OpenRead(AuthenticationURL))
				return true;
		}
		catch (Exception)
		{
			return false;
		}
	}

	public void TakeScreenshot ()
	{
		int width = Screen.width;
		int height = Screen.height;
		Texture2D texture = new Texture2D (width, height, TextureFormat.RGB24, false);
		// ReadPixels copies from the active render target, so this is meant to run after
		// rendering, for example from a coroutine after WaitForEndOfFrame.
		texture.ReadPixels (new Rect (0, 0, width, height), 0, 0);
		texture.Apply ();

		byte[] screenshot = texture.EncodeToPNG ();
		// The texture is destroyed once its PNG bytes exist, freeing its memory before the upload.
		Destroy (texture);
		
		var wwwForm = new WWWForm ();
		wwwForm.AddBinaryData ("image", screenshot, "Screenshot.png");
		wwwForm.AddField ("message", "Yes! I earned 3 stars in Level 1 in Pastry Mania, Play for free and see how you measure up!");
		
		// Uploads the PNG and message as a multipart form to me/photos. The callback logs the
		// result and sets the push tag whether or not the upload failed.
		FB.API ("me/photos", HttpMethod.POST,delegate(IGraphResult result) {
			Debug.Log("screenshot Result: " + result.RawResult);
			PushNotificator.setPushTag ("FBShapi", "1");
		}, wwwForm);
	}
}
