/*
 * Exercises the main menu's sign-in, sharing, request counting, liking and screenshot features,
 * and the settings and store scenes, through the GameTest helpers. Load opens a scene and runs the
 * given input steps, and Frames runs further steps. Results are read back from static records such
 * as FB.GraphList, PlayerPrefs, PushNotificator.tags, AndroidJavaClass.calls, GoogleIAB.notBought
 * and Application.openedURLs. Several tests subscribe to FBMainMenu's static events or set its
 * static flags before loading, so the order of setup matters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	static FBMainMenu Menu {
		get { return Get<FBMainMenu> ("FBMainMenu"); }
	}

	static void SignIn ()
	{
		Load ("Menu", "tap FBLoginButton");
	}

	static int Coins {
		get { return PlayerPrefs.GetInt (GlobalVariables.sCoinsAvaliable); }
	}

	/// <summary>
	/// The newest entry in AndroidJavaClass.calls, which the share tests use as the text of the
	/// last toast.
	/// </summary>
	static string LastToast {
		get { return AndroidJavaClass.calls.Last (); }
	}

	/// <summary>A page on this machine that answers once.</summary>
	static string Page ()
	{
		// Port 0 lets the OS pick a free port, and the listener is started before returning so a
		// request can connect right away.
		TcpListener listener = new TcpListener (IPAddress.Loopback, 0);
		listener.Start ();
		// The background thread serves exactly one client: one read of up to 4096 bytes, a fixed
		// 200 reply with body "ok", then the listener stops. IsBackground keeps an unanswered
		// listener from holding the process open.
		new Thread (() => {
			using (TcpClient client = listener.AcceptTcpClient ())
			using (NetworkStream stream = client.GetStream ()) {
				stream.Read (new byte[4096], 0, 4096);
				byte[] answer = System.Text.Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
				stream.Write (answer, 0, answer.Length);
			}
			listener.Stop ();
		}) { IsBackground = true }.Start ();
		// The URL carries the port the OS actually chose, read from LocalEndpoint after Start.
		return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
	}

	[Fact]
	public void StartUpTellsTheStateAndChecksTheInternet ()
	{
		List<bool> told = new List<bool> ();
		FBMainMenu.LoggedInEvent += told.Add;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		FBMainMenu.AuthenticationURL = Page ();
		Load ("Menu");
		Assert.True (FBMainMenu.IsInternetON);
		// A startup without a signed-in user raises LoggedInEvent once, with false.
		Assert.Equal (new[] { false }, told);
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void InternetCheckIsFalseWhenNothingAnswersOrNoNetwork ()
	{
		// Nothing is expected to answer on port 1, so the check must fail. It must also fail on
		// carrier data, even though reachability is not None.
		FBMainMenu.AuthenticationURL = "http://127.0.0.1:1/";
		Assert.False (FBMainMenu.HasInternetConnection ());
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.False (FBMainMenu.HasInternetConnection ());
	}

	[Fact]
	public void SignedInAlreadyRefreshesRequests ()
	{
		// Signing in before the scene loads makes the menu's start take the signed-in path, which
		// reports true and counts requests.
		FB.LogInWithReadPermissions (new List<string> { "public_profile" }, r => { });
		Frames ("request Invite", "request Life");
		List<bool> told = new List<bool> ();
		FBMainMenu.LoggedInEvent += told.Add;
		Load ("Menu");
		Assert.Equal (new[] { true }, told);
		Assert.Equal (1, Menu.NoOfRequests);
	}

	[Fact]
	public void LoginButtonSignsInThenOut ()
	{
		List<bool> told = new List<bool> ();
		FBMainMenu.LoggedInEvent += told.Add;
		SignIn ();
		Assert.True (FB.IsLoggedIn);
		Assert.True (gameConfigs.IsFBLoggedIn);
		Assert.Equal ("1", PushNotificator.tags ["FB"]);
		Assert.Contains ("user_friends", AccessToken.CurrentAccessToken.Permissions);
		Assert.Equal (1, PlayerPrefs.GetInt (FBMainMenu.FBLOGIN_FIRSTTIME));
		Frames ("tap FBLoginButton");
		Assert.False (FB.IsLoggedIn);
		Assert.False (gameConfigs.IsFBLoggedIn);
		// false comes from the menu start, true from signing in, and false from signing out.
		Assert.Equal (new[] { false, true, false }, told);
	}

	[Fact]
	public void ShareOnLoginSharesOnceAsAskedAndNotOverAPopup ()
	{
		FBMainMenu.IsShareOnLoggedIn = true;
		SignIn ();
		// A share on login clears the flag, so signing out and in again does not post a second
		// time.
		Assert.False (FBMainMenu.IsShareOnLoggedIn);
		Assert.Single (FB.GraphList ("me/feed"));
		Frames ("tap FBLoginButton", "tap FBLoginButton");
		Assert.Single (FB.GraphList ("me/feed"));

		Frames ("tap FBLoginButton");
		FBMainMenu.IsShareOnLoggedIn = true;
		// While an object named FBShareBeatedpopup exists, login does not share even with the flag
		// set.
		new GameObject ("FBShareBeatedpopup");
		Frames ("tap FBLoginButton");
		Assert.Single (FB.GraphList ("me/feed"));

		Frames ("tap FBLoginButton", "load TruckSelection");
		FBMainMenu.IsShareOnLoggedIn = true;
		FBLoginButton.Obj.InviteFbShare = true;
		Frames ("send FBMainMenu LoginEventHandler");
		// Index 1 is the second feed post. It comes from LoginEventHandler in TruckSelection with
		// InviteFbShare set.
		Assert.Equal ("http://share.example/game/fb/", FB.GraphList ("me/feed") [1] ["link"]);
	}

	[Fact]
	public void PendingRequestsCountEachRequestOnce ()
	{
		SignIn ();
		Frames ("request Invite", "request Life", "request Invite", "request Life", "send FBMainMenu RefreshRequests");
		// Four requests are sent, and the count read after RefreshRequests is 2.
		Assert.Equal (2, Menu.NoOfRequests);
		FBMainMenu.RemovedRequestIDS.Add ("1");
		FBMainMenu.RemovedRequestIDS.Add ("2");
		// Marking ids "1" and "2" as removed lowers the count by only one.
		Assert.Equal (1, Menu.NoOfRequests);
	}

	[Fact]
	public void ApiShareAsksForPublishPostsAndPays ()
	{
		SignIn ();
		// Sharing through the API first asks for publish_actions, then posts a link whose query
		// text is URL-escaped.
		Frames ("load TruckSelection", "send FBMainMenu ShareLevelComplete");
		Assert.Contains ("publish_actions", AccessToken.CurrentAccessToken.Permissions);
		Dictionary<string, string> post = FB.GraphList ("/me/feed").Single ();
		Assert.StartsWith ("http://share.example/game/fb/index.php?id=", post ["link"]);
		Assert.Contains ("I love playing", Uri.UnescapeDataString (post ["link"]));
		Assert.Equal (5000, Coins);
		Assert.Contains ("5000 coins", LastToast);
		Assert.Equal ("1", PushNotificator.tags ["FBShapi"]);
	}

	[Fact]
	public void ApiShareCoinRules ()
	{
		SignIn ();
		// The empty step lets the levelcomplete scene run a frame before sharing. At level 1 no
		// coins are paid.
		Frames ("load levelcomplete", "", "send FBMainMenu ShareLevelComplete");
		Assert.Contains ("Level 1 ", Uri.UnescapeDataString (FB.GraphList ("me/feed").Single () ["link"]));
		Assert.Equal (0, Coins);
		Assert.EndsWith ("(Successfully shared..! )", LastToast);

		// With 11 levels unlocked, a level share pays 500. A repeat pays nothing and shows a toast
		// with different punctuation.
		PlayerPrefs.SetInt (GlobalVariables.sTotalUnlockedLevels, 11);
		Frames ("send FBMainMenu ShareLevelComplete");
		Assert.Equal (500, Coins);
		Frames ("send FBMainMenu ShareLevelComplete");
		Assert.Equal (500, Coins);
		Assert.EndsWith ("(Successfully shared...!)", LastToast);

		// A share from TruckSelection still pays 5000 on top, giving 500 + 5000 = 5500.
		Frames ("load TruckSelection", "send FBMainMenu ShareLevelComplete");
		Assert.Equal (5500, Coins);
	}

	[Fact]
	public void DialogShareAddsCoinsToTheScoreAndShowsThem ()
	{
		PlayerPrefs.SetInt (gameEnum.Score, 40);
		// The first dialog share is cancelled, so the score stays at 40 and no FBSh tag is set.
		Load ("Menu", "load TruckSelection", "cancel", "send FBMainMenu ShareLevelCompleteNormal");
		Assert.Equal (40, PlayerPrefs.GetInt (gameEnum.Score));
		Assert.False (PushNotificator.tags.ContainsKey ("FBSh"));
		Frames ("send FBMainMenu ShareLevelCompleteNormal");
		// A completed dialog share adds 100 to Score (40 + 100 = 140) and shows it in totalCost,
		// while Coins stays 0 and timeScale is back at 1.
		Assert.Equal (140, PlayerPrefs.GetInt (gameEnum.Score));
		Assert.Equal ("140", Get<SelectCar> ("TruckSelection").totalCost.text);
		Assert.Contains ("I cleared Level", FB.GraphList ("me/feed").Single () ["description"]);
		Assert.EndsWith ("(Successfully shared..!)", LastToast);
		Assert.Equal (0, Coins);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void DialogShareBonusIsPaidOnceARunAndCanBeTurnedOff ()
	{
		PlayerPrefs.SetInt (GlobalVariables.sTotalUnlockedLevels, 11);
		// Two InviteShare calls pay 500 coins once but add to Score twice, giving 200.
		Load ("Menu", "load TruckSelection", "send FBMainMenu InviteShare", "send FBMainMenu InviteShare");
		Assert.Equal (500, Coins);
		Assert.Equal (200, PlayerPrefs.GetInt (gameEnum.Score));
		// Clearing SharedDone reopens the bonus, but isFBShareCoinsGive at 0 turns it off, so
		// Coins stays at 500.
		FBMainMenu.SharedDone = false;
		gameConfigs.isFBShareCoinsGive = 0;
		Frames ("send FBMainMenu InviteShare");
		Assert.Equal (500, Coins);
	}

	[Fact]
	public void AndroidSharesJoinTextAndAddress ()
	{
		Load ("Menu");
		Menu.TwitterShare ("Play", "http://share.example/");
		Menu.WhatsappShare ("Play", "http://share.example/");
		Menu.FBMessangerShare ("Play", "http://share.example/");
		// Each call is reduced to the last dotted segment of its name before the parenthesis, and
		// the argument is the text and address joined by a newline.
		Assert.Equal (new[] { "shareTwitter", "WhatsAppShare", "shareFBMessenger" }, AndroidJavaClass.calls.Select (c => c.Split ('(') [0].Split ('.').Last ()));
		Assert.All (AndroidJavaClass.calls, c => Assert.EndsWith ("(Play\nhttp://share.example/)", c));
	}

	[Fact]
	public void LikePostsWhenSignedInAndLogsTheErrorWhenNot ()
	{
		StringWriter log = new StringWriter ();
		TextWriter console = Console.Out;
		// Console output is captured to find the logged error, and the finally block restores
		// Console.Out even if an assertion throws.
		Console.SetOut (log);
		try {
			Load ("Menu", "send FBMainMenu Like 1234");
			Assert.Empty (FB.GraphList ("1234/likes"));
			Assert.Contains ("ERROR: Like error: ", log.ToString ());
			// After signing in, Like posts once, and LikeONFB opens the page URL.
			Frames ("tap FBLoginButton", "send FBMainMenu Like 1234", "send FBMainMenu LikeONFB");
		} finally {
			Console.SetOut (console);
		}
		Assert.Single (FB.GraphList ("1234/likes"));
		Assert.Equal ("fb://page/YOUR_PAGE_ID", Application.openedURLs.Single ());
	}

	[Fact]
	public void ScreenshotIsUploadedWithItsMessage ()
	{
		SignIn ();
		Frames ("send FBMainMenu TakeScreenshot");
		Dictionary<string, string> photo = FB.GraphList ("me/photos").Single ();
		// The upload holds 3 bytes per pixel, so a 1920 by 1080 screen gives 6,220,800 bytes.
		Assert.Equal (Screen.width * Screen.height * 3, Convert.FromBase64String (photo ["image"]).Length);
		Assert.Contains ("Yes! I earned 3 stars", photo ["message"]);
		Assert.Equal ("1", PushNotificator.tags ["FBShapi"]);
	}

	[Fact]
	public void EscapeAndTheSdkCoveringTheGame ()
	{
		// With no CloseFBPopupEvent subscriber, escape is not handled. With one, it is handled and
		// the event is raised once.
		Assert.False (FBMainMenu.OnEscape ());
		int closed = 0;
		FBMainMenu.CloseFBPopupEvent += () => closed++;
		Assert.True (FBMainMenu.OnEscape ());
		Assert.Equal (1, closed);

		float covered = -1;
		// The handler records timeScale while login is running: 0 during the SDK's sign-in, 1
		// again afterwards.
		FBMainMenu.LoggedInEvent += b => covered = Time.timeScale;
		SignIn ();
		Assert.Equal (0f, covered);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void SettingsScaleFadeAndButtons ()
	{
		// At a screen width of 1920, the back button is sized to 150 pixels wide and starts half
		// faded.
		Screen.width = 1920;
		Load ("Settings", "");
		GUITexture back = Get<GUITexture> ("BackBtn");
		Assert.Equal (150f, back.pixelInset.width);
		Assert.Equal (0.5f, back.color.a);
		// After the sound tap, SoundBtn's scale x is 0. More games opens its URL without leaving
		// Settings.
		Frames ("tap 1919 719", "tap SoundBtn", "tap mgames");
		Assert.Equal (0f, Find ("SoundBtn").transform.localScale.x);
		Assert.Equal ("http://share.example/moregames/", Application.openedURLs.Single ());
		Assert.Equal ("Settings", Application.loadedLevelName);
		Frames ("tap BackBtn");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void StoreShowsCoinsAndBillingAnswersUnpaid ()
	{
		PlayerPrefs.SetInt (gameEnum.Score, 1234);
		Load ("Store", "", "tap NoAds_Buy", "tap UnlockAllTruck_Buy", "tap UnlockAllLevel_Buy", "tap UnlockAll_Buy", "tap moregames");
		Assert.Equal ("1234", Get<StoreHandler> ("Store").totalCost.text);
		// Each buy button reports its product id as not bought, in the order tapped.
		Assert.Equal (new[] { "noads", "unlockalltrucks", "unlockalllevels", "unlockall" }, GoogleIAB.notBought);
		Assert.Equal ("http://share.example/moregames/", Application.openedURLs.Single ());
		Frames ("tap BackBtn");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void HiddenBuyButtonBuysNothingAndBackReturnsToTheOpener ()
	{
		StoreHandler.previuosScene = "TruckSelection";
		Load ("Store", "");
		// An inactive buy button takes no tap, so nothing is reported.
		Find ("NoAds_Buy").SetActive (false);
		Frames ("tap NoAds_Buy");
		Assert.Empty (GoogleIAB.notBought);
		Frames ("tap BackBtn");
		// Back returns to the scene stored in StoreHandler.previuosScene instead of Menu.
		Assert.Equal ("TruckSelection", Application.loadedLevelName);
	}
}
