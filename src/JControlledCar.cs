/*
 * Drives a player-controlled truck built on JCar, with on-screen touch controls, pause and start
 * screens, level goals and tool attachment. Awake finds scene objects by name, sizes the pause and
 * help textures, reads the level number from the scene name and turns the light on or off. Each
 * Update copies control state from static fields of other classes into steering and throttle
 * values, runs automatic gear shifting, passes both values to HandleMotor, and checks the pause
 * icon and the blast flag. Collisions and triggers set static flags, load the win or complete
 * scene, or attach a tool with a hinge joint. Until OnGUI's start button is pressed, Update keeps
 * the rigidbody kinematic.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class JControlledCar : JCar {
	public GUIStyle PauseIcon;
	public int p;
	public int q;
	public int r;
	public int s;
	bool isaccelarate;
	bool isbrake;
	float steeringangle;
	bool isreverse;
	bool levelcomplete;
	string Gearvalue;
	/// <summary>
	/// Camera mode, cycled 1 → 2 → 3 → 1 by the camera button in OnGUI; pausing from mode 3 drops
	/// it back to 1.
	/// </summary>
	public static int camview;
	public bool automatic = true;
	bool ispark;
	GameObject driver;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	
	/// <summary>
	/// RPM thresholds for automatic shifting in Update: below 1500 shifts down from gears above 1,
	/// above 2700 shifts up while h is positive.
	/// </summary>
	public float shiftDownRPM = 1500;
	public float shiftUpRPM = 2700;
	/// <summary>
	/// Set every frame to the negation of newsmoothfollow.roundedRestSeconds.
	/// </summary>
	public static float timeseconds;
	public static bool finshpointnogoods;
	public static int currentlevel;
	string levelname;
	GUITexture pausebg;
	Vector3 pausePos = new Vector3(0,0,1);
	Vector3 _boardpos = new Vector3(0.25f, 0.2f, 1);
	Vector3 _pauseposkk = new Vector3(0,0,1);
	public static bool levelfail=false;
	public static bool gamepause;

	public GUIStyle pauseStyle;
	public GUITexture pausesymbol;
	public Texture2D camsymbol;
	public Texture2D startBtn;
	GameObject blast;
	public GameObject MyCamera;
	float buttonwidth;
	float buttonheight;
	float pageres;
	float minscreen;
	GameObject light;
	GameObject FrontLight;
	GUITexture bombdetails;
	bool isstarted;
	public static GameObject HelpPop;
	public static GameObject AcceleratorHelp;
	public static GameObject GearHelp;
	public static GameObject BrakeHelp;
	public static GameObject SteeringHelp;
	GameObject blastsound;
	GameObject standbyobj;

	public static GameObject CubeCamara;
	public static GameObject DriverCamara;
	public static GameObject topviewcamera;

	void Awake(){
		PauseIcon.normal.background = Resources.Load("PauseIcon") as Texture2D;

		CubeCamara = GameObject.Find("CubeCamara");
		DriverCamara= GameObject.Find("DriverCamara");
		topviewcamera = GameObject.Find("topviewcamera");

		ispaused = false;
		Drag2.truckblast = false;
		blastsound = GameObject.Find("blastsound");
		blastsound.gameObject.SetActive(false);
		standbyobj=GameObject.Find("standby");

		isstarted = false;
		camview = 1;

		pausesymbol = GameObject.Find("pause").GetComponent<GUITexture>();
		// The inset on the next line divides Screen.width by ScaleController.yDivValue and yValue,
		// which are read right after scaledRected is given this texture's size against a 1280x480
		// reference.
		ScaleController.scaledRected(pausesymbol.gameObject.GetComponent<GUITexture>().pixelInset.width, pausesymbol.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		pausesymbol.pixelInset = new Rect(0, 0, Screen.width / ScaleController.yDivValue, Screen.width / ScaleController.yValue);
		pausesymbol.gameObject.SetActive(false);
		
		pausebg = GameObject.Find("pausescreen").GetComponent<GUITexture>();
		ScaleController.scaledRected(pausebg.gameObject.GetComponent<GUITexture>().pixelInset.width, pausebg.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		// Offsets are also fractions of the screen width; at 1280 pixels wide the background
		// starts at about (284, 205).
		pausebg.pixelInset = new Rect(Screen.width / 4.5f, Screen.width / 6.25f, Screen.width / ScaleController.yDivValue, Screen.width / ScaleController.yValue);
		pausebg.transform.position = _pauseposkk;
		pausebg.gameObject.SetActive(false);
		
		ispark = false;
		disableLoadDrag = false;

		levelname = Application.loadedLevelName;
		// The level number is everything after the first five characters of the scene name, so a
		// scene named "Level3" gives 3; a name shorter than five characters makes Substring throw,
		// and a non-numeric remainder makes int.Parse throw.
		string temp = levelname.Substring(5);
		print("sub : "+temp);
		currentlevel = int.Parse(temp);

		// The help objects are looked up and sized only on level 1; OnGUI uses them only when
		// currentlevel is 1.
		if (currentlevel == 1) {
			HelpPop = GameObject.Find("helpPop");
			AcceleratorHelp = GameObject.Find("AcceleratorHelp");
			BrakeHelp = GameObject.Find("BrakeHelp");
			GearHelp = GameObject.Find("GearHelp");
			SteeringHelp = GameObject.Find("SteeringHelp");

			ScaleController.scaledRected(HelpPop.gameObject.GetComponent<GUITexture>().pixelInset.width, HelpPop.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
			HelpPop.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / ScaleController.yDivValue, Screen.width / ScaleController.yValue);
			
			ScaleController.scaledRected(AcceleratorHelp.gameObject.GetComponent<GUITexture>().pixelInset.width, AcceleratorHelp.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
			AcceleratorHelp.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / ScaleController.yDivValue, Screen.width / ScaleController.yValue);

			ScaleController.scaledRected(BrakeHelp.gameObject.GetComponent<GUITexture>().pixelInset.width, BrakeHelp.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
			BrakeHelp.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / ScaleController.yDivValue, Screen.width / ScaleController.yValue);

			ScaleController.scaledRected(GearHelp.gameObject.GetComponent<GUITexture>().pixelInset.width, GearHelp.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
			GearHelp.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / ScaleController.yDivValue, Screen.width / ScaleController.yValue);

			ScaleController.scaledRected(SteeringHelp.gameObject.GetComponent<GUITexture>().pixelInset.width, SteeringHelp.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
			SteeringHelp.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / ScaleController.yDivValue, Screen.width / ScaleController.yValue);

			AcceleratorHelp.SetActive(false);
			BrakeHelp.SetActive(false);
			GearHelp.SetActive(false);
			SteeringHelp.SetActive(false);
		}
		
		startBtnTex = Resources.Load ("startBtn")as Texture2D;
		levelfail = false;
		landmite = false;

		light = GameObject.Find ("Light");
		FrontLight = GameObject.Find ("TruckFrontLight");
		// The scene light is on only for levels 4, 6 and 8.
		if (currentlevel == 4 || currentlevel == 6 || currentlevel == 8) {
			light.gameObject.SetActive (true);
		} else {
			light.gameObject.SetActive (false);
		}

		blast = GameObject.Find ("Blast Prefab");
	}
	/// <summary>
	/// While true, Update forces the rigidbody kinematic every frame, so the truck stays frozen
	/// until the start button clears it.
	/// </summary>
	bool showStart = true;
	void Update() {
		if (Input.GetKeyDown("page up")) {
			ShiftUp();
		}
		if (Input.GetKeyDown("page down")) {
			ShiftDown();
		}
		if (Input.GetKeyDown("g")) {
			automatic = !automatic;
		}
		
		// Cycles the driven wheels Front → All → Back → Front, then zeroes motor and brake torque
		// on every wheel so no wheel keeps torque from the previous setting.
		if (Input.GetKeyDown("t")) {
			switch (wheelDrive) {
			case JWheelType.Front:
				wheelDrive = JWheelType.All;
				break;
			case JWheelType.Back:
				wheelDrive = JWheelType.Front;
				break;
			case JWheelType.All:
				wheelDrive = JWheelType.Back;
				break;
			}
			
			foreach (WheelData wheel in wheels) {
				WheelCollider col = wheel.col;
				col.motorTorque = 0;
				col.brakeTorque = 0;
			}
		}
		
		// The driver's position comes from the "Driverposition" object, found again each frame,
		// while the rotation published with it is the truck's own.
		driver = GameObject.Find("Driverposition");
		drivepos = driver.transform.position;
		driverrotation = transform.rotation;
		
		
		isaccelarate = multitouch.accelG;
		isbrake = multitouch.deAccelG;
		steeringangle = steerworking.wheelAngle;
		isreverse = changetexture.swipegear;
		
		
		ispark =	changetexture.park;
		
		timeseconds = -newsmoothfollow.roundedRestSeconds;
		
		// v carries the steering value and h the throttle value.
		float v = 0.0f;
		float h = 0.0f;
		
		// Forward throttle is -4 and reverse throttle 2.8; the sign is adjusted again after the
		// gear logic below.
		if (isaccelarate == true) {
			GetComponent<Rigidbody>().drag = .5f;
			
			if (isreverse == true) {
				h = 2.8f;
			}
			
			else {
				h = -4.0f;
				
			}
		}
		
		else if (isbrake == true) {
			
			// h is still 0 in this branch, so the condition holds and h stays 0; braking here
			// raises drag from 0.5 to 1.5.
			if (h >= 0) {
				GetComponent<Rigidbody>().drag = 1.5f;
				float reverseSpeed = h / 4;
				h -= reverseSpeed; 
			}
		}
		
		// Steering is clamped to ±100 and divided by 150, then negated: an angle of 60 gives v =
		// -0.4, and any angle past 100 gives at most ±0.667.
		v = -(Mathf.Clamp(steeringangle, -100, 100)/150);
		
		// Only one shift happens per frame. Forward throttle (h = -4) in gear 1 calls ShiftDown,
		// reverse throttle (h = 2.8) in gear 0 calls ShiftUp, and the RPM thresholds handle the
		// other gears.
		if (automatic && CurrentGear == 1 && h < 0) { 
			print ("in shift down 1");
			ShiftDown(); } 
		
		else if (automatic && CurrentGear == 0 && h > 0) { 
			print ("in shift up 1");
			ShiftUp (); 
		}
		
		else if (automatic && MotorRPM > shiftUpRPM && h > 0) { 
			print ("in shift up");
			ShiftUp(); 
		}
		
		else if (automatic && MotorRPM < shiftDownRPM && CurrentGear > 1) { 
			print ("in shift down");
			ShiftDown (); 
		}
		
		// In gear 0 the throttle sign is flipped, so h = -4 reaches HandleMotor as 4 whenever
		// CurrentGear reads 0.
		if (automatic && CurrentGear == 0) { h = -h; }
		
		HandleMotor(v, h);
		
		// While the mouse or a touch is held, the press position is tested against the pause icon
		// every frame.
		if( Input.GetMouseButton(0) ) {
			MovementControl(Input.mousePosition);    
		}
		
		if(showStart){ GetComponent<Rigidbody>().isKinematic = true; }
		
		
		checkForBlast();
	}
	public static bool landmite;
	bool obsOnTruck;
	public static bool disableLoadDrag;

	/// <summary>
	/// Once Drag2.truckblast is set, this runs every frame: it enables the blast sound, hides the
	/// standby object and the touch controls, and blows apart the truck's children.
	/// </summary>
	void checkForBlast()
	{
		if (Drag2.truckblast) {
			
			Vector3 randomDir=transform.position;
			Collider[] objects=Physics.OverlapSphere(randomDir,100f);
			
			blastsound.gameObject.SetActive(true);
			standbyobj.gameObject.SetActive(false);
			multitouch.controls.SetActive(false);
			
			if (canStopForce) {
				return;
			}
			
			// Each child other than "truck" is detached, given a Rigidbody and pushed up by 1000
			// with a random x and z force from -500 to 499. Because detached children leave the
			// hierarchy, later frames do not push them again.
			foreach(Transform other in transform)
			{
				if(other.name != "truck")
				{	
					RandVals=Random.Range(-500,500);
					other.parent=null;
					other.gameObject.AddComponent<Rigidbody>();
					other.GetComponent<Rigidbody>().AddForce(RandVals,1000f,RandVals);			
				}
				
			}
			
			
			
			
		}
	}
	bool canStopForce;
	float RandVals;

	void OnCollisionEnter(Collision col)
	{
		// Hitting the dead point fails the level through LevelFail.
		if(col.gameObject.name == "road_DeadPoint")
		{
			print("Level fail landmite");
			LevelFail();
		}
		if(col.gameObject.name=="Destination")
		{
			levelcomplete=true;
			print(currentlevel+"=lvl=="+"goods"+selectlevel.goodscount);
			
			// mingoods is indexed from zero, so level 3 compares goodscount against mingoods[2].
			// Level 10 or higher loads "Gamewin" instead of "levelcomplete".
			if(selectlevel.goodscount >= selectlevel.mingoods[currentlevel-1])
			{
				if (currentlevel >= 10) {
					Application.LoadLevel("Gamewin");
				} else {
					Application.LoadLevel ("levelcomplete");
				}
			}
			
			else
			{
				// Reaching the destination with too few goods sets both fail flags instead of
				// loading a scene.
				print(selectlevel.goodscount + "there is no minimum  goods in truckk" + selectlevel.mingoods[currentlevel-1]);
				levelfail=true;
				finshpointnogoods=true;
			}
		}
		if (col.gameObject.name == "mine") {
			print("blast effect");			
		}

		// Sets the flag that checkForBlast acts on during the next Update.
		if (col.gameObject.name == "obstacle") {
			Drag2.truckblast = true;
		}
	}

	/// <summary>
	/// Sets the static fail flag and clears disableLoadDrag, which hides the camera button in
	/// OnGUI.
	/// </summary>
	public static void LevelFail()
	{
		levelfail=true;
		disableLoadDrag=false;
	}

	/// <summary>
	/// Velocity is zeroed while the body is still dynamic before it turns kinematic, and again
	/// after it turns dynamic, so the truck starts from rest in both directions.
	/// </summary>
	public void ChangeRigidBodyStatus (bool isKinematic)
	{
		if (isKinematic) {
			GetComponent<Rigidbody> ().velocity = Vector3.zero;
		}
		GetComponent<Rigidbody> ().isKinematic = isKinematic;
		if (!isKinematic) {
			GetComponent<Rigidbody> ().velocity = Vector3.zero;
		}
	}

	public GameObject mg_AttachedTool;
	public ToolsHandler ms_ToolsHandler;

	/// <summary>
	/// Runs while the truck is kinematic and the game state is AttachingTool. It places the tool on
	/// the truck, hinges it about the local Y axis with a weak spring (1, damper 0.2) and limits of
	/// ±15 degrees, then returns to play after 0.15 seconds.
	/// </summary>
	void OnCreateJoint (Transform _connectedTransform)
	{
		mg_AttachedTool = _connectedTransform.gameObject;
		Debug.Log (mg_AttachedTool.name);
		ms_ToolsHandler = mg_AttachedTool.GetComponent<ToolsHandler> ();
		_connectedTransform.localRotation = transform.rotation;
		_connectedTransform.position = transform.position;
		setPositionBasedOnTool ();
		mg_AttachedTool.GetComponent<Rigidbody>().isKinematic = false;
		gameObject.AddComponent<HingeJoint> ();
		GetComponent<HingeJoint> ().connectedBody = mg_AttachedTool.GetComponent<Rigidbody> ();
		GetComponent<HingeJoint> ().enableCollision = true;
		GetComponent<HingeJoint> ().axis = new Vector3 (0,1,0);

		JointSpring _spring;

		_spring = new JointSpring ();
		_spring.spring = 1;
		_spring.damper = 0.2f;
		_spring.targetPosition = 0;

		GetComponent<HingeJoint> ().useSpring = true;
		GetComponent<HingeJoint> ().spring = _spring;

		JointLimits _limit;
		_limit = new JointLimits ();
		_limit.min = -15;
		_limit.max = 15;

		GetComponent<HingeJoint> ().useLimits = true; 
		GetComponent<HingeJoint> ().limits = _limit;

		GetComponent<HingeJoint> ().anchor = new Vector3 (0f,.75f,  -1.5f);

		Invoke ("ResetGameStateToPlay", .15f);
	}

	/// <summary>
	/// A temporary child at local (0,0,-4) converts that offset into a world position 4 units
	/// behind the truck along its local z axis; the tool is moved there and the helper is
	/// destroyed.
	/// </summary>
	void setPositionBasedOnTool() {
		Vector3 _position = new Vector3 (0,0,-4);
		GameObject _location = new GameObject ();
		_location.transform.parent = transform;
		_location.transform.localPosition = _position;
		mg_AttachedTool.transform.position = _location.transform.position;
		Destroy (_location);
	}

	/// <summary>
	/// Called by Invoke from OnCreateJoint: it releases the truck's physics and sets the state back
	/// to GamePlay.
	/// </summary>
	void ResetGameStateToPlay() {
		ChangeRigidBodyStatus (false);
		GlobalVariables.mGameState = eGAME_STATE.GamePlay;
	}

	void OnTriggerEnter(Collider cold)
	{
		if(cold.gameObject.name == "ToolTrigger")
		{
			// Hiding the trigger keeps the tool from being attached a second time; the tool is the
			// first child of the trigger's root object.
			toolTrigger.SetActive(false);
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			ChangeRigidBodyStatus(true);
			GlobalVariables.mGameState = eGAME_STATE.AttachingTool;
			OnCreateJoint (cold.gameObject.transform.root.GetChild(0));
		}
		if(cold.gameObject.name == "road_DeadPoint")
		{
			LevelFail();
		}
		if(cold.gameObject.name == "stonehitter")
		{
			// Each stone trigger destroys itself and activates its matching falling stone, so each
			// one fires only once.
			Destroy(cold.gameObject);
			fallingston.gameObject.SetActive(true);
			print("now truuuuu");
		}
		if(cold.gameObject.name == "stonehitter1")
		{
			Destroy(cold.gameObject);
			fallingston1.gameObject.SetActive(true);
			print("now truuuuu");
		}
		if(cold.gameObject.name == "stonehitter2")
		{
			Destroy(cold.gameObject);
			fallingston2.gameObject.SetActive(true);
			print("now truuuuu");
		}
		if(cold.gameObject.name == "Cube1")
		{
			// The cube triggers only set their hit flags.
			cube1Hit = true;
			print("tempCount"+tempCount);
		}
		if(cold.gameObject.name == "Cube2")
		{
			cube2Hit = true;
			print("tempCount"+tempCount);
		}
		if(cold.gameObject.name == "Cube3")
		{
			cube3Hit = true;
			print("tempCount"+tempCount);
		}
	}

	public GameObject fallingston;
	public GameObject fallingston1;
	public GameObject fallingston2;
	int tempCount;
	bool cube1Hit, cube2Hit, cube3Hit;
	
	public GameObject toolTrigger;
	private void MovementControl(Vector2 position)
	{
		
		// The pause icon responds only after the start button has been pressed and while the icon
		// is active.
		if(pausesymbol.GetScreenRect().Contains(position) && started && pausesymbol.gameObject.activeInHierarchy)
		{
			ispaused = true;
			if(camview==3)
			{
				camview=1;
			}
			pausebg.gameObject.SetActive(true);
			// Setting timeScale to 0 freezes time-based updates, and the audio is muted along with
			// it.
			Time.timeScale = 0;
			if(AudioListener.volume != 0)
			{
				AudioListener.volume = 0;
			}
		}
		
	}

	IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds (sec);
	}

	public static bool started;
	public static bool ispaused;

	GUIStyle startBtnStyle;
	Texture2D startBtnTex;
	void OnGUI()
	{
		GUIStyle buttonstyle = new GUIStyle();
		buttonstyle.padding = new RectOffset(0, 0, 0, 0);
		if(disableLoadDrag)
			if (GUI.Button(new Rect(Screen.width / 90, Screen.height / 50, Screen.width / 8, Screen.height / 10), camsymbol, buttonstyle) && ispaused == false)
			{
				camview++;
				if (camview > 3)
				{
					camview = 1;
				}
			}

		if (showStart){
			// The start button fills the lower-right quarter; at 1280x720 it spans from (914, 576)
			// with a size of 320x180.
			if (GUI.Button(new Rect(Screen.width/1.4f,Screen.height/1.25f ,Screen.width/4,Screen.height/4) ,startBtnTex, buttonstyle)) {

				print ("start button clicked");
				pausesymbol.gameObject.SetActive(true);
				if (currentlevel == 1) {
					AcceleratorHelp.SetActive(true);
					BrakeHelp.SetActive(true);
					GearHelp.SetActive(true);
					SteeringHelp.SetActive(true);
				}

				// Starting shows the controls, lets the truck move, enables the camera button and
				// sets started, then hands help removal to newsmoothfollow's coroutine.
				multitouch.controls.SetActive(true);
				GetComponent<Rigidbody>().isKinematic = false;
				disableLoadDrag=true;
				showStart = false;
				started = true;
				
				StartCoroutine(newsmoothfollow.waitToRemoveALLHelp());
			}
		}

	}
}
