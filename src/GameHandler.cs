/*
 * Runs the gameplay scene for a truck-and-goods level. Start hides every goods group and shows
 * only the truck picked by SelectCar.TruckCount. It then scales the on-screen GUITexture controls
 * and applies the settings for selectlevel.currentLevel: goods counts, time and win points on
 * GoodsHandler, plus the spawn marker and heading copied to all five trucks. Each frame, Update
 * redraws the goods label, rebuilds the brake and accelerator flags from the touches over the
 * pedals, and sends mouse presses to the gear, pause and camera buttons. SetToCurrentScreen swaps
 * between the play UI and the pause, fail and complete screens, and isLevelFail or
 * isLevelComplete, once set, stop both input handlers and any further end screen.
 */
using UnityEngine;
using System.Collections;

public class GameHandler : MonoBehaviour
{

	/// <summary>
	/// Spawn markers, one per level; the block for level N in Start copies marker N's position into
	/// every truck.
	/// </summary>
	public GameObject Truckposs1;
	public GameObject Truckposs2;
	public GameObject Truckposs3;
	public GameObject Truckposs4;
	public GameObject Truckposs5;
	public GameObject Truckposs6;
	public GameObject Truckposs7;
	public GameObject Truckposs8;
	public GameObject Truckposs9;
	public GameObject Truckposs10;

	/// <summary>
	/// Start activates only the truck whose number equals SelectCar.TruckCount; with a count
	/// outside 1 to 5 none of these five objects is switched on or off.
	/// </summary>
	public GameObject Truck1;
	public GameObject Truck2;
	public GameObject Truck3;
	public GameObject Truck4;
	public GameObject Truck5;
	public GameObject Truck5Trail;

	/// <summary>
	/// Goods groups, one per level; Start hides all ten and then shows only the group for the
	/// current level.
	/// </summary>
	public GameObject Goods1;
	public GameObject Goods2;
	public GameObject Goods3;
	public GameObject Goods4;
	public GameObject Goods5;
	public GameObject Goods6;
	public GameObject Goods7;
	public GameObject Goods8;
	public GameObject Goods9;
	public GameObject Goods10;


	public static GameObject HelpPop;


	public int tCount;
	public GUITexture Help01;
	public GUITexture Help02;
	public GUITexture Help03;
	public GUITexture Help04;
	public GUITexture Help05;
	public GUITexture Help06;
	public GUITexture Gear1;

	/// <summary>
	/// Cached result for Instance, filled on first access or through the setter.
	/// </summary>
	private static GameHandler _instance;

	//Singleton.
	public static GameHandler Instance {
		get {
			// Unity's == null is also true for a destroyed object, so a stale cache triggers a
			// fresh scene search; FindObjectOfType returns null when no GameHandler exists, so
			// callers can still get null.
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(GameHandler)) as GameHandler;
			}
			return _instance;
		}
		// Lets other code replace or clear the cached instance directly.
		set { _instance = value; }
	}

	/// <summary>
	/// Gear toggle button; a press on it flips mb_IsReverse through OnChangeGearClick.
	/// </summary>
	[SerializeField]
	private GUITexture _gear; 
	[SerializeField]
	private GUITexture CarBrakePedal;
	[SerializeField]
	private GUITexture CarAccelerator;
	[SerializeField]
	private GUITexture CarCamera;
	[SerializeField]
	private GUITexture BTN_Pause;
	[SerializeField]
	private GUITexture TEX_GOODS_BG;
	[SerializeField]
	private GUITexture TEX_TIMMER_BG;
	[SerializeField]
	private GUITexture TEX_TUTORIAL;
	[SerializeField]
	private GUITexture HelpPopUp;

	[SerializeField]
	[Space (10)]
	private GUIText timeText;
	[SerializeField]
	private GUIText NoOfGoods;
	/// <summary>
	/// Update uses this array by index: 0 and 1 are the accelerator idle and pressed images, 2 and
	/// 3 the brake idle and pressed images, so it needs at least four entries or Update throws on
	/// every frame.
	/// </summary>
	[SerializeField]
	[Space (10)]
	private Texture2D[] ControlTexture;

	
	/// <summary>
	/// Cycles 0, 1, 2 and back to 0 on each press of the camera button.
	/// </summary>
	[HideInInspector]
	public int cameraIndex;
	[HideInInspector]
	public bool isGamePause;
	[HideInInspector]
	public bool isLevelFail;
	[HideInInspector]
	public bool isLevelComplete;
	
	
	[SerializeField]
	[Space (10)]
	private GameObject UI;
	[SerializeField]
	private GameObject pauseScreen;
	[SerializeField]
	private GameObject LevelFailScreen;
	[SerializeField]
	private GameObject LevelCompleteScreen;
	[SerializeField]
	private GameObject SharePopupScreen;
	[SerializeField]
	private GameObject RateMeScreen;
	[SerializeField]
	private GameObject RateMeScreen2;
	[SerializeField]
	private GameObject RateMeScreen3;

	[HideInInspector]
	public float levelCompleteTime;
	public static int RateMeCount;

	/// <summary>
	/// Cleared at the top of every Update and set again only by a touch over the matching pedal, so
	/// each flag holds just for the frame in which a finger is on that pedal.
	/// </summary>
	[HideInInspector]
	public	bool isBrake;
	[HideInInspector]
	public	bool isAccelerator;
	/// <summary>
	/// Flipped by the gear button and never cleared by Start, so it keeps whatever value it had
	/// when the component began.
	/// </summary>
	[HideInInspector]
	public	bool mb_IsReverse;

	/// <summary>
	/// Set to this in Start, separately from Instance, so it stays null until some GameHandler's
	/// Start has run, and a later Start overwrites it.
	/// </summary>
	public static GameHandler mee = null;


	/// <summary>
	/// Looks up the sound object by name on every call; if nothing is named "ButtonclickSound",
	/// Find returns null and the GetComponent call throws before any tween starts.
	/// </summary>
	void OnButtonClick (GameObject btnEffect)
	{
		GameObject.Find ("ButtonclickSound").GetComponent<AudioSource> ().Play ();
		// iTween runs two scale tweens that keep the z scale: a 0.1 s ease-out pop to 0.02 on x
		// and y, then from 0.05 s a linear 0.1 s shrink to zero, so the effect ends invisible at
		// about 0.15 s.
		iTween.ScaleTo (btnEffect, iTween.Hash ("scale", new Vector3 (0.02f, 0.02f, btnEffect.transform.localScale.z), "time", 0.1f, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleTo (btnEffect, iTween.Hash ("scale", new Vector3 (0.0f, 0.0f, btnEffect.transform.localScale.z), "time", 0.1f, "delay", 0.05f, "easetype", iTween.EaseType.linear));
	}

	private IEnumerator RequestToLoad (string levelName, GameObject btnEffect)
	{
		OnButtonClick (btnEffect);
		// The 0.3 s wait outlasts the 0.15 s effect before the scene changes; WaitForSeconds
		// counts scaled time, so the load happens only while Time.timeScale is above zero.
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel (levelName);
	}

	/// <summary>
	/// Passes the texture's current inset size and a 1280 by 480 reference to ScaleController, then
	/// places the inset at the origin with both width and height derived from Screen.width through
	/// yDivValue and yValue.
	/// </summary>
	void SetToScaledRected (GUITexture guiObject)
	{
		ScaleController.scaledRected (guiObject.gameObject.GetComponent<GUITexture> ().pixelInset.width, guiObject.GetComponent<GUITexture> ().pixelInset.height, 1280f, 480f);
		guiObject.pixelInset = new Rect (0, 0, Screen.width / ScaleController.yDivValue, Screen.width / ScaleController.yValue);
	}

	void SetToScaleController (GUITexture gObject)
	{
		// Reads the inset it is about to overwrite, so each call scales from whatever size the
		// previous call left; SetToScale calls it once per control per Start.
		gObject.pixelInset = ScaleController.scaledRect (0, 0, gObject.gameObject.GetComponent<GUITexture> ().pixelInset.width, gObject.gameObject.GetComponent<GUITexture> ().pixelInset.height);
	}

	/// <summary>
	/// Order matters here: goods are hidden before a level shows its group, the truck is chosen
	/// before positions are copied, and SetToScale may show the tutorial before the level blocks
	/// hide it again.
	/// </summary>
	void Start ()
	                                                                                                                     {
		Goods1.SetActive (false);
		Goods2.SetActive (false);
		Goods3.SetActive (false);
		Goods4.SetActive (false);
		Goods5.SetActive (false);
		Goods6.SetActive (false);
		Goods7.SetActive (false);
		Goods8.SetActive (false);
		Goods9.SetActive (false);
		Goods10.SetActive (false);
		

		// The chain of separate ifs below activates exactly one truck for counts 1 to 5.
		mee = this;
		if (SelectCar.TruckCount == 1) 
		{
			Truck1.SetActive (true);
			Truck2.SetActive (false);
			Truck3.SetActive (false);
			Truck4.SetActive (false);
			Truck5.SetActive (false);
		}
		if (SelectCar.TruckCount == 2) 
		{
			Truck1.SetActive (false);
			Truck2.SetActive (true);
			Truck3.SetActive (false);
			Truck4.SetActive (false);
			Truck5.SetActive (false);
		}
		if (SelectCar.TruckCount == 3) 
		{
			Truck1.SetActive (false);
			Truck2.SetActive (false);
			Truck3.SetActive (true);
			Truck4.SetActive (false);
			Truck5.SetActive (false);
		}
		if (SelectCar.TruckCount == 4) 
		{
			Truck1.SetActive (false);
			Truck2.SetActive (false);
			Truck3.SetActive (false);
			Truck4.SetActive (true);
			Truck5.SetActive (false);
		}
		if (SelectCar.TruckCount == 5) 
		{
			Truck1.SetActive (false);
			Truck2.SetActive (false);
			Truck3.SetActive (false);
			Truck4.SetActive (false);
			Truck5.SetActive (true);
		}

		//Tracking Current MenuScreen
		if(gameConfigs.mee)
			gameConfigs.mee.runActions(gameConfigs.INGAME_page,1);


		// Marks the global game state as gameplay before the controls are scaled and the level is
		// set up.
		GlobalVariables.mGameState = eGAME_STATE.GamePlay;
		// In the "Levels" scene with no tutorial seen, this shows TEX_TUTORIAL; every level block
		// from 2 to 10 hides it again, so the overlay remains only on level 1.
		SetToScale ();
		print (selectlevel.currentLevel + "currentLevel");
		// Clears pause and end flags so input and the end screens work again after a reload of
		// this scene.
		isGamePause = false;
		isLevelFail = false; 
		isLevelComplete = false;

		//Level 01
		if (selectlevel.currentLevel == 1) {
			// Each level writes four GoodsHandler values and moves all five trucks, active or not,
			// to one marker and heading; a currentLevel outside 1 to 10 matches no block, leaving
			// GoodsHandler values unset here, trucks where the scene placed them and no goods
			// group visible.
			GoodsHandler.Instance.levelWinPoint = 100;
			Goods1.SetActive(true);
			GoodsHandler.Instance.mTime = 55;
			GoodsHandler.Instance.totalGoods = 4;
			GoodsHandler.Instance.minGoods = 3;
			// Copying x, y and z one by one gives the same vector as assigning the marker's
			// position directly.
			Truck1.transform.position= new Vector3(Truckposs1.transform.position.x,Truckposs1.transform.position.y,Truckposs1.transform.position.z);
			// A z angle of 360 degrees is the same orientation as 0.
			Truck1.transform.rotation = Quaternion.Euler (0.00f, 90.00f, 360.00f);
			Truck2.transform.position= new Vector3(Truckposs1.transform.position.x,Truckposs1.transform.position.y,Truckposs1.transform.position.z);
			Truck2.transform.rotation = Quaternion.Euler (0.00f, 90.00f, 360.00f);
			Truck3.transform.position= new Vector3(Truckposs1.transform.position.x,Truckposs1.transform.position.y,Truckposs1.transform.position.z);
			Truck3.transform.rotation = Quaternion.Euler (0.00f, 90.00f, 360.00f);
			Truck4.transform.position= new Vector3(Truckposs1.transform.position.x,Truckposs1.transform.position.y,Truckposs1.transform.position.z);
			Truck4.transform.rotation = Quaternion.Euler (0.00f, 90.00f, 360.00f);
			Truck5.transform.position= new Vector3(Truckposs1.transform.position.x,Truckposs1.transform.position.y,Truckposs1.transform.position.z);
			Truck5.transform.rotation = Quaternion.Euler (0.00f, 90.00f, 360.00f);
		}
		//Level 02
		if (selectlevel.currentLevel == 2) {
			// Levels 2 to 10 each hide the tutorial overlay that SetToScale may have shown.
			requestToEnable (TEX_TUTORIAL, false);
			GoodsHandler.Instance.levelWinPoint = 100;
			Goods2.SetActive(true);
			GoodsHandler.Instance.mTime = 55;
			GoodsHandler.Instance.totalGoods = 6;
			GoodsHandler.Instance.minGoods = 4;
			Truck1.transform.position= new Vector3(Truckposs2.transform.position.x,Truckposs2.transform.position.y,Truckposs2.transform.position.z);
			// Unlike the other levels, this heading includes a 5 degree tilt on z.
			Truck1.transform.rotation = Quaternion.Euler (0.00f, 302.62f, 5.00f);
			Truck2.transform.position= new Vector3(Truckposs2.transform.position.x,Truckposs2.transform.position.y,Truckposs2.transform.position.z);
			Truck2.transform.rotation = Quaternion.Euler (0.00f, 302.62f, 5.00f);
			Truck3.transform.position= new Vector3(Truckposs2.transform.position.x,Truckposs2.transform.position.y,Truckposs2.transform.position.z);
			Truck3.transform.rotation = Quaternion.Euler (0.00f, 302.62f, 5.00f);
			Truck4.transform.position= new Vector3(Truckposs2.transform.position.x,Truckposs2.transform.position.y,Truckposs2.transform.position.z);
			Truck4.transform.rotation = Quaternion.Euler (0.00f, 302.62f, 5.00f);
			Truck5.transform.position= new Vector3(Truckposs2.transform.position.x,Truckposs2.transform.position.y,Truckposs2.transform.position.z);
			Truck5.transform.rotation = Quaternion.Euler (0.00f, 302.62f, 5.00f);
		}
		
		//Level 03
		if (selectlevel.currentLevel == 3) {
			requestToEnable (TEX_TUTORIAL, false);
			GoodsHandler.Instance.levelWinPoint = 200;
			Goods3.SetActive(true);
			GoodsHandler.Instance.mTime = 50;
			GoodsHandler.Instance.totalGoods = 5;
			GoodsHandler.Instance.minGoods = 4;
			Truck1.transform.position= new Vector3(Truckposs3.transform.position.x,Truckposs3.transform.position.y,Truckposs3.transform.position.z);
			Truck1.transform.rotation = Quaternion.Euler (0.00f, -90.00f, 0.00f);
			Truck2.transform.position= new Vector3(Truckposs3.transform.position.x,Truckposs3.transform.position.y,Truckposs3.transform.position.z);
			Truck2.transform.rotation = Quaternion.Euler (0.00f, -90.00f, 0.00f);
			Truck3.transform.position= new Vector3(Truckposs3.transform.position.x,Truckposs3.transform.position.y,Truckposs3.transform.position.z);
			Truck3.transform.rotation = Quaternion.Euler (0.00f, -90.00f, 0.00f);
			Truck4.transform.position= new Vector3(Truckposs3.transform.position.x,Truckposs3.transform.position.y,Truckposs3.transform.position.z);
			Truck4.transform.rotation = Quaternion.Euler (0.00f, -90.00f, 0.00f);
			Truck5.transform.position= new Vector3(Truckposs3.transform.position.x,Truckposs3.transform.position.y,Truckposs3.transform.position.z);
			Truck5.transform.rotation = Quaternion.Euler (0.00f, -90.00f, 0.00f);
		}
		
		//Level 04
		if (selectlevel.currentLevel == 4) {
			requestToEnable (TEX_TUTORIAL, false);
			GoodsHandler.Instance.levelWinPoint = 200;
			Goods4.SetActive(true);
			// Level 4 gets the longest time so far, 90, for 7 goods with at least 4 needed.
			GoodsHandler.Instance.mTime = 90;
			GoodsHandler.Instance.totalGoods = 7;
			GoodsHandler.Instance.minGoods = 4;
			Truck1.transform.position= new Vector3(Truckposs4.transform.position.x,Truckposs4.transform.position.y,Truckposs4.transform.position.z);
			Truck1.transform.rotation = Quaternion.Euler (0.00f, 180.00f, 0.00f);
			Truck2.transform.position= new Vector3(Truckposs4.transform.position.x,Truckposs4.transform.position.y,Truckposs4.transform.position.z);
			Truck2.transform.rotation = Quaternion.Euler (0.00f, 180.00f, 0.00f);
			Truck3.transform.position= new Vector3(Truckposs4.transform.position.x,Truckposs4.transform.position.y,Truckposs4.transform.position.z);
			Truck3.transform.rotation = Quaternion.Euler (0.00f, 180.00f, 0.00f);
			Truck4.transform.position= new Vector3(Truckposs4.transform.position.x,Truckposs4.transform.position.y,Truckposs4.transform.position.z);
			Truck4.transform.rotation = Quaternion.Euler (0.00f, 180.00f, 0.00f);
			Truck5.transform.position= new Vector3(Truckposs4.transform.position.x,Truckposs4.transform.position.y,Truckposs4.transform.position.z);
			Truck5.transform.rotation = Quaternion.Euler (0.00f, 180.00f, 0.00f);
		}
		
		//Level 05
		if (selectlevel.currentLevel == 5) {
			requestToEnable (TEX_TUTORIAL, false);
			GoodsHandler.Instance.levelWinPoint = 200;
			Goods5.SetActive(true);
			GoodsHandler.Instance.mTime = 50;
			GoodsHandler.Instance.totalGoods = 9;
			GoodsHandler.Instance.minGoods = 6;
			Truck1.transform.position= new Vector3(Truckposs5.transform.position.x,Truckposs5.transform.position.y,Truckposs5.transform.position.z);
			Truck1.transform.rotation = Quaternion.Euler (0.00f, 90.00f, 0.00f);
			Truck2.transform.position= new Vector3(Truckposs5.transform.position.x,Truckposs5.transform.position.y,Truckposs5.transform.position.z);
			Truck2.transform.rotation = Quaternion.Euler (0.00f, 90.00f, 0.00f);
			Truck3.transform.position= new Vector3(Truckposs5.transform.position.x,Truckposs5.transform.position.y,Truckposs5.transform.position.z);
			Truck3.transform.rotation = Quaternion.Euler (0.00f, 90.00f, 0.00f);
			Truck4.transform.position= new Vector3(Truckposs5.transform.position.x,Truckposs5.transform.position.y,Truckposs5.transform.position.z);
			Truck4.transform.rotation = Quaternion.Euler (0.00f, 90.00f, 0.00f);
			Truck5.transform.position= new Vector3(Truckposs5.transform.position.x,Truckposs5.transform.position.y,Truckposs5.transform.position.z);
			Truck5.transform.rotation = Quaternion.Euler (0.00f, 90.00f, 0.00f);
		}
		
		//Level 06
		if (selectlevel.currentLevel == 6) {
			requestToEnable (TEX_TUTORIAL, false);
			GoodsHandler.Instance.levelWinPoint = 250;
			Goods6.SetActive(true);
			GoodsHandler.Instance.mTime = 75;
			// Level 6 has the most goods, 14, with a minimum of 10.
			GoodsHandler.Instance.totalGoods = 14;
			GoodsHandler.Instance.minGoods = 10;
			Truck1.transform.position= new Vector3(Truckposs6.transform.position.x,Truckposs6.transform.position.y,Truckposs6.transform.position.z);
			Truck1.transform.rotation = Quaternion.Euler (0.00f, 90.00f, 0.00f);
			Truck2.transform.position= new Vector3(Truckposs6.transform.position.x,Truckposs6.transform.position.y,Truckposs6.transform.position.z);
			Truck2.transform.rotation = Quaternion.Euler (0.00f, 90.00f, 0.00f);
			Truck3.transform.position= new Vector3(Truckposs6.transform.position.x,Truckposs6.transform.position.y,Truckposs6.transform.position.z);
			Truck3.transform.rotation = Quaternion.Euler (0.00f, 90.00f, 0.00f);
			Truck4.transform.position= new Vector3(Truckposs6.transform.position.x,Truckposs6.transform.position.y,Truckposs6.transform.position.z);
			Truck4.transform.rotation = Quaternion.Euler (0.00f, 90.00f, 0.00f);
			Truck5.transform.position= new Vector3(Truckposs6.transform.position.x,Truckposs6.transform.position.y,Truckposs6.transform.position.z);
			Truck5.transform.rotation = Quaternion.Euler (0.00f, 90.00f, 0.00f);
		}
		
		//Level 07
		if (selectlevel.currentLevel == 7) {
			requestToEnable (TEX_TUTORIAL, false);
			GoodsHandler.Instance.levelWinPoint = 300;
			Goods7.SetActive(true);
			GoodsHandler.Instance.mTime = 90;
			GoodsHandler.Instance.totalGoods = 9;
			GoodsHandler.Instance.minGoods = 5;
			Truck1.transform.position= new Vector3(Truckposs7.transform.position.x,Truckposs7.transform.position.y,Truckposs7.transform.position.z);
			Truck1.transform.rotation = Quaternion.Euler (0.00f, 28.00f, 0.00f);
			Truck2.transform.position= new Vector3(Truckposs7.transform.position.x,Truckposs7.transform.position.y,Truckposs7.transform.position.z);
			Truck2.transform.rotation = Quaternion.Euler (0.00f, 28.00f, 0.00f);
			Truck3.transform.position= new Vector3(Truckposs7.transform.position.x,Truckposs7.transform.position.y,Truckposs7.transform.position.z);
			Truck3.transform.rotation = Quaternion.Euler (0.00f, 28.00f, 0.00f);
			Truck4.transform.position= new Vector3(Truckposs7.transform.position.x,Truckposs7.transform.position.y,Truckposs7.transform.position.z);
			Truck4.transform.rotation = Quaternion.Euler (0.00f, 28.00f, 0.00f);
			Truck5.transform.position= new Vector3(Truckposs7.transform.position.x,Truckposs7.transform.position.y,Truckposs7.transform.position.z);
			Truck5.transform.rotation = Quaternion.Euler (0.00f, 28.00f, 0.00f);
		}
		
		//Level 08
		if (selectlevel.currentLevel == 8) {
			requestToEnable (TEX_TUTORIAL, false);
			GoodsHandler.Instance.levelWinPoint = 400;
			Goods8.SetActive(true);
			GoodsHandler.Instance.mTime = 95;
			GoodsHandler.Instance.totalGoods = 12;
			GoodsHandler.Instance.minGoods = 8;
			Truck1.transform.position= new Vector3(Truckposs8.transform.position.x,Truckposs8.transform.position.y,Truckposs8.transform.position.z);
			Truck1.transform.rotation = Quaternion.Euler (0.00f, -125.00f, 0.00f);
			Truck2.transform.position= new Vector3(Truckposs8.transform.position.x,Truckposs8.transform.position.y,Truckposs8.transform.position.z);
			Truck2.transform.rotation = Quaternion.Euler (0.00f, -125.00f, 0.00f);
			Truck3.transform.position= new Vector3(Truckposs8.transform.position.x,Truckposs8.transform.position.y,Truckposs8.transform.position.z);
			Truck3.transform.rotation = Quaternion.Euler (0.00f, -125.00f, 0.00f);
			Truck4.transform.position= new Vector3(Truckposs8.transform.position.x,Truckposs8.transform.position.y,Truckposs8.transform.position.z);
			Truck4.transform.rotation = Quaternion.Euler (0.00f, -125.00f, 0.00f);
			Truck5.transform.position= new Vector3(Truckposs8.transform.position.x,Truckposs8.transform.position.y,Truckposs8.transform.position.z);
			Truck5.transform.rotation = Quaternion.Euler (0.00f, -125.00f, 0.00f);
		}

		//Level 9
		if (selectlevel.currentLevel == 9) {
			requestToEnable (TEX_TUTORIAL, false);
			GoodsHandler.Instance.levelWinPoint = 450;
			Goods9.SetActive(true);
			GoodsHandler.Instance.mTime = 80;
			GoodsHandler.Instance.totalGoods = 8;
			GoodsHandler.Instance.minGoods = 5;
			Truck1.transform.position= new Vector3(Truckposs9.transform.position.x,Truckposs9.transform.position.y,Truckposs9.transform.position.z);
			Truck1.transform.rotation = Quaternion.Euler (0.00f, -90.00f, 0.00f);
			Truck2.transform.position= new Vector3(Truckposs9.transform.position.x,Truckposs9.transform.position.y,Truckposs9.transform.position.z);
			Truck2.transform.rotation = Quaternion.Euler (0.00f, -90.00f, 0.00f);
			Truck3.transform.position= new Vector3(Truckposs9.transform.position.x,Truckposs9.transform.position.y,Truckposs9.transform.position.z);
			Truck3.transform.rotation = Quaternion.Euler (0.00f, -90.00f, 0.00f);
			Truck4.transform.position= new Vector3(Truckposs9.transform.position.x,Truckposs9.transform.position.y,Truckposs9.transform.position.z);
			Truck4.transform.rotation = Quaternion.Euler (0.00f, -90.00f, 0.00f);
			Truck5.transform.position= new Vector3(Truckposs9.transform.position.x,Truckposs9.transform.position.y,Truckposs9.transform.position.z);
			Truck5.transform.rotation = Quaternion.Euler (0.00f, -90.00f, 0.00f);
		}
		
		//Level 10
		if (selectlevel.currentLevel == 10) {
			requestToEnable (TEX_TUTORIAL, false);
			GoodsHandler.Instance.levelWinPoint = 500;
			Goods10.SetActive(true);
			GoodsHandler.Instance.mTime = 80;
			GoodsHandler.Instance.totalGoods = 8;
			// Level 10 sets minGoods equal to totalGoods, so the label in Update reads "Goods:
			// 8/8" from the start.
			GoodsHandler.Instance.minGoods = 8;
			Truck1.transform.position= new Vector3(Truckposs10.transform.position.x,Truckposs10.transform.position.y,Truckposs10.transform.position.z);
			Truck1.transform.rotation = Quaternion.Euler (0.00f, -90.00f, 0.00f);
			Truck2.transform.position= new Vector3(Truckposs10.transform.position.x,Truckposs10.transform.position.y,Truckposs10.transform.position.z);
			Truck2.transform.rotation = Quaternion.Euler (0.00f, -90.00f, 0.00f);
			Truck3.transform.position= new Vector3(Truckposs10.transform.position.x,Truckposs10.transform.position.y,Truckposs10.transform.position.z);
			Truck3.transform.rotation = Quaternion.Euler (0.00f, -90.00f, 0.00f);
			Truck4.transform.position= new Vector3(Truckposs10.transform.position.x,Truckposs10.transform.position.y,Truckposs10.transform.position.z);
			Truck4.transform.rotation = Quaternion.Euler (0.00f, -90.00f, 0.00f);
			Truck5.transform.position= new Vector3(Truckposs10.transform.position.x,Truckposs10.transform.position.y,Truckposs10.transform.position.z);
			Truck5.transform.rotation = Quaternion.Euler (0.00f, -90.00f, 0.00f);
		}
		}

		
	
	public void SetToCurrentScreen (int sIndex)
	{
		// 0 resumes, 1 pauses, 2 shows the fail screen and 3 to 5 show a complete screen with a
		// rate popup tied to levels 3, 6 and 9; any other index changes nothing.
		switch (sIndex) {
		//For UnPause
		case 0:
			// Resuming does not check the end flags, so it restores the play UI and normal time
			// even after a level has ended.
			Time.timeScale = 1;
			isGamePause = false;
			pauseScreen.SetActive (false);
			UI.SetActive (true);
			break;
			
		//For Pause
		case 1:
			// Time.timeScale 0 stops scaled time, but Update still runs each frame, so taps are
			// still handled while the pause screen is up.
			isGamePause = true;
			UI.SetActive (false);
			pauseScreen.SetActive (true);
			Time.timeScale = 0;	
			break;
			
		//For Level Fail Screen
		case 2:
            
			// Returns without changing any screen once either flag is set. Start clears the flags
			// and each end-screen case sets its own as it shows its screen, so only the first end
			// screen goes up.
			if (isLevelComplete || isLevelFail)
                
				return;
			
			UI.SetActive (false);
			LevelFailScreen.SetActive (true);
			isLevelFail = true;
			break;
		
		//For Level Complete Screen 01
		case 3:
			// Same early return as the fail case, so after a complete or fail screen a second end
			// call does nothing.
			if (isLevelComplete || isLevelFail)
				return;
            
			UI.SetActive (false);

			// PlayerPrefs.GetInt returns 0 for a missing key, so until a nonzero "RateMeShow" is
			// stored, case 3 on level 3 shows RateMeScreen instead of the complete screen; case 3
			// on any other level shows the complete screen.
			if (PlayerPrefs.GetInt ("RateMeShow") == 0) {
                
				if (selectlevel.currentLevel == 3) {
					Debug.Log ("Rate Me Popup");
					RateMeScreen.SetActive (true);

				} else {
					LevelCompleteScreen.SetActive (true);
				}
			}
			else 
			{
				LevelCompleteScreen.SetActive (true);
			}
				
			// Set after either screen is shown, so the rate popup and the complete screen count
			// alike as the level's end.
			isLevelComplete = true;
			break;
		//For Level Complete Screen 02
		case 4:
			if (isLevelComplete || isLevelFail)
				return;
			UI.SetActive (false);

			if (PlayerPrefs.GetInt ("RateMeShow") == 0) 
			{
				// The second variant ties its rate popup to level 6, so calling case 4 on level 3
				// shows only the complete screen.
				if (selectlevel.currentLevel == 6) {
					Debug.Log ("Rate Me Popup");
					RateMeScreen2.SetActive (true);
				} 
				else {
					LevelCompleteScreen.SetActive (true);
				}
			}
			else
			{
				LevelCompleteScreen.SetActive (true);
			}
			isLevelComplete = true;
			break;
		//For Level Complete Screen 03
		case 5:
			if (isLevelComplete || isLevelFail)
				return;
        	UI.SetActive (false);

			if (PlayerPrefs.GetInt ("RateMeShow") == 0) 
			{
				// The third variant ties its rate popup to level 9 in the same way.
				if (selectlevel.currentLevel == 9) {
					Debug.Log ("Rate Me Popup");
					RateMeScreen3.SetActive (true);
				} 
				else {
					LevelCompleteScreen.SetActive (true);
				}
			}
			else
			{
				LevelCompleteScreen.SetActive (true);
			}
			isLevelComplete = true;
			break;
		}
	}

	
	private void SetToScale ()
	{
		// These seven controls are rescaled on every Start whatever the scene.
		SetToScaleController (_gear);
		SetToScaleController (CarBrakePedal);
		SetToScaleController (CarAccelerator);
		SetToScaleController (CarCamera);
		SetToScaleController (BTN_Pause); 
		SetToScaleController (TEX_GOODS_BG); 
		SetToScaleController (TEX_TIMMER_BG);
		// The unbraced outer if takes the whole inner if as its body, so the tutorial is scaled
		// and shown only in the scene named "Levels" while "isTutorial" is 0 or missing.
		if (Application.loadedLevelName == "Levels")
		if (PlayerPrefs.GetInt ("isTutorial") == 0) {
				
			SetToScaleController (TEX_TUTORIAL); 
			requestToEnable (TEX_TUTORIAL, true); 
			
		}
		// Integer division by screen width; on a 1280 pixel wide screen timeText gets 21 (1280 /
		// 60) and NoOfGoods gets 23 (1280 / 55 = 23.27).
		timeText.fontSize = Screen.width / 60;
		NoOfGoods.fontSize = Screen.width / 55;
	}
	void requestToEnable (GUITexture _guiTexture, bool isEnable)
	{
		// Toggles the whole GameObject rather than the texture component, so anything else on that
		// object is switched with it.
		_guiTexture.gameObject.SetActive (isEnable);
	}

	 
	void Update ()
	{
		
		// Rebuilt every frame from GoodsHandler, for example "Goods: 3/4" on level 1 while
		// GoodsHandler keeps the values Start gave it.
		NoOfGoods.text = "Goods: " + GoodsHandler.Instance.minGoods + "/" + GoodsHandler.Instance.totalGoods ;
		
		// Multi-touch stays on so a finger on each pedal can register in the same frame.
		Input.multiTouchEnabled = true;
		isBrake = false;
		isAccelerator = false;
		// GetMouseButtonDown is true only in the frame of the press, so the buttons react once per
		// press while the pedals react for every frame a touch is held.
		if (Input.GetMouseButtonDown (0)) {
			
			InputHandler (Input.mousePosition);
		}

		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				// Ended and Canceled touches are skipped, so lifting a finger releases its pedal
				// in that same frame.
				if (Input.GetTouch (i).phase == TouchPhase.Began || Input.GetTouch (i).phase == TouchPhase.Stationary || Input.GetTouch (i).phase == TouchPhase.Moved) {
					CarInputHandler (Input.GetTouch (i).position);
				}
			}
		}

		// Swaps to the pressed image while the flag is set and back to the idle image otherwise,
		// using the four array indices noted at ControlTexture.
		CarBrakePedal.texture = (isBrake) ? ControlTexture [3] : ControlTexture [2];
		CarAccelerator.texture = (isAccelerator) ? ControlTexture [1] : ControlTexture [0];
	}
	void InputHandler (Vector3 tPosition)
	{
		// After a fail or complete screen, taps no longer reach the tutorial, gear, pause or
		// camera buttons.
		if (isLevelComplete || isLevelFail)
			return;
		// The first tap anywhere dismisses the tutorial and stores "isTutorial" as 1, so
		// SetToScale will not show it again on later loads.
		if (PlayerPrefs.GetInt ("isTutorial") == 0) {
			requestToEnable (TEX_TUTORIAL, false);
			PlayerPrefs.SetInt ("isTutorial", 1);
		}
		// The three hit tests are independent ifs, so a point inside overlapping rectangles
		// triggers each matching button.
		if (_gear.GetScreenRect ().Contains (tPosition)) {
			OnChangeGearClick ();
		}
		if (BTN_Pause.GetScreenRect ().Contains (tPosition)) {
			SetToCurrentScreen (1);
		}
		if (CarCamera.GetScreenRect ().Contains (tPosition)) {
			// Wraps after 2, giving the order 0, 1, 2, 0, before the new index is passed to
			// VehicleProperties.
			cameraIndex ++;
			if (cameraIndex > 2) {
				cameraIndex = 0;
			}
			VehicleProperties.Instance.RequestToChangeView (cameraIndex);
		}
	}
	/// <summary>
	/// Only ever sets flags to true; releasing a pedal relies on Update clearing both flags before
	/// touches are checked.
	/// </summary>
	void CarInputHandler (Vector3 tPosition)
	{
		if (isLevelComplete || isLevelFail)
			return;
		if (CarBrakePedal.GetScreenRect ().Contains (tPosition)) {
			isBrake = true;
		}
		if (CarAccelerator.GetScreenRect ().Contains (tPosition)) {
			isAccelerator = true;
		}
	}
 
	/// <summary>
	/// Each gear press switches mb_IsReverse between true and false.
	/// </summary>
	void OnChangeGearClick ()
	{
		if (mb_IsReverse) {
			mb_IsReverse = false;
						} 
		else {
			mb_IsReverse = true;
						}
	}
}
