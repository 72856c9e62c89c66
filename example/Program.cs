// The example host: does Unity's part for the game's scripts. It builds a scene's objects as a
// scene file would hold them, runs one frame for each line of standard input and feeds the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Facebook.Unity;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Everything is static, so one run is one game. Each frame follows the same order: Frame sets the
/// input, RunFrame calls the scripts, then BuildPending builds any scene that was asked for during
/// the frame.
/// </summary>
public static class Host
{
	/// <summary>
	/// These are the objects that have already had Start. They stay in the set across scene loads,
	/// so an object that DontDestroyOnLoad keeps is never started again.
	/// </summary>
	static readonly HashSet<GameObject> started = new HashSet<GameObject> ();
	/// <summary>
	/// This counts the textures placed so far in the scene being built. BuildPending resets it to 0
	/// for each scene, so every scene's textures start from the first slot.
	/// </summary>
	static int place;

	/// <summary>
	/// args[0] names the first scene, args[1] the level and args[2] the truck. After that, each
	/// line of standard input until its end is one frame.
	/// </summary>
	public static void Main (string[] args)
	{
		// With no scene named, it prints the usage and ends without loading anything.
		if (args.Length == 0) {
			Console.WriteLine ("usage: dotnet run --project example -- SCENE [LEVEL [TRUCK]]");
			return;
		}
		// The level and truck that the level and truck selection screens would choose.
		if (args.Length > 1)
			selectlevel.currentLevel = int.Parse (args [1]);
		// int.Parse runs outside the frame loop's try, so a LEVEL or TRUCK that is not a number
		// ends the program before any scene is built.
		if (args.Length > 2)
			SelectCar.TruckCount = int.Parse (args [2]);
		// The device's network: reachable when a page for the internet check is named.
		string page = Environment.GetEnvironmentVariable ("AUTHENTICATION_URL");
		// Without the variable, neither value is set here, so the scripts see whatever Application
		// starts with.
		if (page != null) {
			FBMainMenu.AuthenticationURL = page;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
		// The first scene is built before the first input line is read, so the first frame already
		// finds its objects.
		Load (args [0]);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// As Unity does, an exception in a script is logged and the game goes on.
			try {
				// An exception stops the rest of that frame, including its BuildPending. A scene
				// requested in that frame is built at the end of the next frame that finishes.
				Frame (line);
			} catch (Exception e) {
				Console.WriteLine ("Exception: " + e);
			}
		}
	}

	/// <summary>
	/// No frame runs here. The new scene's Start, Update and OnGUI calls wait for the next input
	/// line, because Frame's load case returns straight after this.
	/// </summary>
	public static void Load (string scene)
	{
		Application.LoadLevel (scene);
		BuildPending ();
	}

	/// <summary>One line of input: one frame.</summary>
	public static void Frame (string line)
	{
		Input.Clear ();
		// The line is split into at most two parts, so the rest keeps its spaces: "send Store Buy
		// 2 3" gives the verb "send" and the rest "Store Buy 2 3". Trimming first keeps leading
		// spaces from making an empty verb.
		string[] words = line.Trim ().Split (new[] { ' ' }, 2);
		string verb = words [0], rest = words.Length > 1 ? words [1] : "";
		switch (verb) {
		// An empty line runs a frame with no input, which lets scripts advance on their own.
		case "":
			break;
		case "tap":
		case "hold":
			// A tap sets mouseDown and a Began touch, so GetMouseButtonDown sees it. A hold only
			// keeps the button held with a Stationary touch. multitouch and steerworking accept
			// both phases, so a pedal or the wheel counts for a tap as well as a hold.
			Vector2 p;
			// When the point can't be resolved, no frame runs for this line. Point has already
			// printed why, unless the text was malformed numbers.
			if (!Point (rest, out p))
				return;
			Input.mousePosition = p;
			Input.mouseHeld = true;
			Input.mouseDown = verb == "tap";
			Input.touches.Add (new Touch { phase = verb == "tap" ? TouchPhase.Began : TouchPhase.Stationary, position = p });
			break;
		case "key":
			Input.keysDown.Add (rest);
			break;
		case "button":
			Input.buttonsDown.Add (rest);
			break;
		case "goods":
			// The goods left on the truck, as the engine's physics would leave them.
			int goods;
			// Text that is not a number prints a message and runs no frame, so the goods count
			// stays as it was.
			if (!int.TryParse (rest, out goods)) {
				Console.WriteLine ("goods takes a number, not " + rest);
				return;
			}
			selectlevel.goodscount = goods;
			break;
		case "cancel":
			// Only the next ShareLink is affected: the stub clears the flag as it cancels that
			// share.
			FB.cancelNextShare = true;
			break;
		case "hit":
		case "enter":
			GameObject other = Named (rest);
			Object truck = Object.FindObjectOfType (typeof(JControlledCar));
			// Unity's Object bool is false for null. When the truck exists, the missing one must
			// be the named object, which picks the message.
			if (!other || !truck) {
				Console.WriteLine (truck ? "no object " + rest : "no truck in this scene");
				return;
			}
			if (verb == "hit")
				((JControlledCar)truck).gameObject.SendMessage ("OnCollisionEnter", new Collision (other));
			else
				((JControlledCar)truck).gameObject.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> () ?? other.AddComponent<Collider> ());
			// For "enter", an object without a Collider gets one added, so the truck's
			// OnTriggerEnter always receives a collider.
			break;
		case "send":
			// Splitting into at most three parts gives the object, the method and all the
			// remaining words as one argument string.
			Send (rest.Split (new[] { ' ' }, 3));
			break;
		case "request":
			// The rest of the line is posted as the request's data field. The callback prints the
			// Graph's error when there is one, otherwise the raw JSON answer.
			FB.API ("/me/apprequests", HttpMethod.POST, delegate(IGraphResult r) {
				Console.WriteLine ("[graph] request: " + (r.Error ?? r.RawResult));
			}, new Dictionary<string, string> { { "data", rest } });
			break;
		case "load":
			// The scene is built now, and the return skips RunFrame, so this line costs no frame.
			Load (rest);
			return;
		case "show":
			// show only prints the state; it runs no frame and builds nothing.
			Show (rest);
			return;
		default:
			// An unknown verb runs no frame, so typos don't advance the game.
			Console.WriteLine ("unknown input: " + line);
			return;
		}
		// The frame runs before the build, so a scene that a script loads in Update is built after
		// every script has had this frame.
		RunFrame ();
		BuildPending ();
	}

	/// <summary>Start once for each object, then Update, then OnGUI, on every active object.</summary>
	static void RunFrame ()
	{
		// The list is taken once, so objects made during this frame get no calls until the next
		// one. Each call rechecks activeInHierarchy because an earlier script may hide an object
		// mid-frame.
		List<GameObject> live = Scene.objects.Where (o => o.activeInHierarchy).ToList ();
		// started.Add is false for an object that was already started. New objects therefore get
		// Start, then Update, in their first frame.
		foreach (GameObject go in live)
			if (go.activeInHierarchy && started.Add (go))
				go.SendMessage ("Start");
		// This runs only on tap frames, after Start and before Update. It goes to each active
		// object whose GUITexture's screen rect contains the mouse position, in creation order.
		if (Input.GetMouseButtonDown (0))
			foreach (GameObject go in live)
				if (go.activeInHierarchy && go.GetComponent<GUITexture> () != null && go.GetComponent<GUITexture> ().GetScreenRect ().Contains (Input.mousePosition))
					go.SendMessage ("OnMouseDown");
		// All Update calls finish before any OnGUI call, in object creation order within each
		// pass.
		foreach (string message in new[] { "Update", "OnGUI" })
			foreach (GameObject go in live)
				if (go.activeInHierarchy)
					go.SendMessage (message);
	}

	/// <summary>A point on screen: "X Y", a texture's centre, or one of the truck's OnGUI buttons.</summary>
	static bool Point (string text, out Vector2 p)
	{
		// For example, "640 360" is read as coordinates. "640" alone, or three numbers, falls
		// through to the button names and then to an object lookup.
		string[] xy = text.Split (' ');
		float x, y;
		if (xy.Length == 2 && float.TryParse (xy [0], out x) && float.TryParse (xy [1], out y)) {
			p = new Vector2 (x, y);
			return true;
		}
		// These are fixed fractions of the screen. On a 1280×720 screen, StartButton is (1024, 72)
		// and CameraButton is (89.6, 669.6).
		if (text == "StartButton" || text == "CameraButton") {
			p = text == "StartButton" ? new Vector2 (Screen.width * 0.8f, Screen.height * 0.1f) : new Vector2 (Screen.width * 0.07f, Screen.height * 0.93f);
			return true;
		}
		// With no such object, or no GUITexture on it, p is Vector2.zero and the caller gives up.
		GameObject go = Named (text);
		GUITexture texture = go ? go.GetComponent<GUITexture> () : null;
		p = texture != null ? texture.GetScreenRect ().center : Vector2.zero;
		if (texture == null)
			Console.WriteLine ("no texture " + text);
		return texture != null;
	}

	static GameObject Named (string name)
	{
		return GameObject.Find (name) ?? Scene.Find (name);
	}

	/// <summary>Calls a public method of the object's scripts, as another screen's button would.</summary>
	static void Send (string[] words)
	{
		// The first script on the object that has a public method with this name is used.
		// Type.GetMethod(string) throws AmbiguousMatchException when the name is overloaded.
		GameObject go = Named (words [0]);
		MethodInfo method = null;
		Component target = null;
		if (go && words.Length > 1)
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour> ())
				if (method == null && (method = script.GetType ().GetMethod (words [1])) != null)
					target = script;
		// The same message covers a missing object, a missing method word and a method no script
		// has.
		if (method == null) {
			Console.WriteLine ("no method " + string.Join (" ", words.Take (2)));
			return;
		}
		ParameterInfo[] parameters = method.GetParameters ();
		// A method whose parameters are all optional, or that has none, can be called with no
		// argument words.
		if (words.Length < 3 && parameters.Any (pi => !pi.IsOptional)) {
			Console.WriteLine (words [1] + " needs an argument");
			return;
		}
		// One word for each argument but the first, which takes the rest (a text before an address).
		string[] values = words.Length > 2 ? words [2].Split (' ') : new string[0];
		// Example: two parameters and the words "hello there 5" give first = max(1, 3 - 2 + 1) =
		// 2, so the values are "hello there" and "5". With one word, first is 1 and the remaining
		// parameters take their defaults.
		int first = Math.Max (1, values.Length - parameters.Length + 1);
		values = values.Length == 0 ? values : new[] { string.Join (" ", values.Take (first)) }.Concat (values.Skip (first)).ToArray ();
		// Convert.ChangeType turns each word into the parameter's type. A word that doesn't parse
		// throws FormatException, which Main's loop prints.
		object[] args = parameters.Select ((pi, i) => i < values.Length ? Convert.ChangeType (values [i], pi.ParameterType) : pi.DefaultValue).ToArray ();
		// A static method is invoked with no target; otherwise it is invoked on the script where
		// it was found.
		object result = method.Invoke (method.IsStatic ? null : target, args);
		// Only non-void results are printed, formatted with ToString.
		if (method.ReturnType != typeof(void))
			Console.WriteLine (words [1] + ": " + result);
	}

	/// <summary>Prints whether the object is active and the fields of its components.</summary>
	static void Show (string name)
	{
		// Scene.Find is used alone here, not Named.
		GameObject go = Scene.Find (name);
		if (!go) {
			Console.WriteLine ("no object " + name);
			return;
		}
		Console.WriteLine (name + ": " + (go.activeInHierarchy ? "active" : "inactive"));
		// Transform is skipped, so only the scripts and Unity components that were added show.
		foreach (Component c in go.GetComponents<Component> ().Where (c => !(c is Transform))) {
			List<string> fields = new List<string> ();
			// This walks from the component's own type up to, but not including, the Unity base
			// classes, reading each level's declared fields. Static fields are read with no
			// target, so a script's static state shows on every instance of it.
			for (Type t = c.GetType (); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
					if (!f.Name.Contains ("<") && !f.IsLiteral && !typeof(Delegate).IsAssignableFrom (f.FieldType))
						fields.Add (f.Name + "=" + Text (f.GetValue (f.IsStatic ? null : c)));
			// Only properties declared outside the Unity engine's assembly are read, which means
			// the game's own properties. Indexers are skipped because they need an argument.
			foreach (PropertyInfo pi in c.GetType ().GetProperties (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
				if (pi.DeclaringType.Assembly != typeof(Component).Assembly && pi.GetIndexParameters ().Length == 0)
					fields.Add (pi.Name + "=" + Text (pi.GetValue (pi.GetGetMethod ().IsStatic ? null : c)));
			// The screen rect is computed rather than stored, so it is added by hand.
			if (c is GUITexture)
				fields.Add ("screenRect=" + ((GUITexture)c).GetScreenRect ());
			Console.WriteLine ("  " + c.GetType ().Name + ": " + string.Join (", ", fields));
		}
	}

	/// <summary>
	/// Unity Objects print as their name, or "null" when the Object's bool is false. Other
	/// collections print recursively in brackets, so views becomes "[CubeCamara DriverCamara
	/// topviewcamera]". Strings are kept whole despite being IEnumerable.
	/// </summary>
	static string Text (object value)
	{
		if (value is Object)
			return ((Object)value) ? ((Object)value).name : "null";
		if (value is IEnumerable && !(value is string))
			return "[" + string.Join (" ", ((IEnumerable)value).Cast<object> ().Select (Text)) + "]";
		return value == null ? "null" : value.ToString ();
	}

	/// <summary>Builds the level a script or the input asked for, as Unity would load it.</summary>
	static void BuildPending ()
	{
		// This loops because a script can ask for another scene while one is being built. The
		// request is cleared before the build so that such a request survives.
		while (Scene.levelToBuild != null) {
			string scene = Scene.levelToBuild;
			Scene.levelToBuild = null;
			// The objects past this count are taken as the ones this scene made.
			int before = Scene.objects.Count;
			place = 0;
			Scene.BeginLoad ();
			Build (scene);
			// Wiring waits until the whole scene exists, so a field can match any object in it.
			// Objects that Wire itself makes fall outside this snapshot, so their scripts are not
			// wired.
			List<GameObject> made = Scene.objects.Skip (before).ToList ();
			foreach (GameObject go in made)
				foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour> ())
					Wire (script);
			// Unlike the list above, this pass runs after wiring, so textures on objects made
			// during wiring are placed too.
			foreach (GameObject go in Scene.objects.Skip (before))
				if (go.GetComponent<GUITexture> () != null)
					Place (go.GetComponent<GUITexture> ());
			Scene.EndLoad ();
			Console.WriteLine ("[scene] " + scene + " built");
		}
	}

	static void Build (string scene)
	{
		// Every scene, including a failed one, gets a ButtonclickSound object.
		Make ("ButtonclickSound", typeof(AudioSource));
		switch (scene) {
		case "Menu":
			// The menu's objects that DontDestroyOnLoad kept from an earlier visit stay the scene's.
			if (!Object.FindObjectOfType (typeof(gameConfigs)))
				Make ("gameConfigs", typeof(gameConfigs));
			if (!Object.FindObjectOfType (typeof(FBMainMenu)))
				Make ("FBMainMenu", typeof(FBMainMenu));
			Make ("FBLoginButton", typeof(FBLoginButton), typeof(GUITexture));
			break;
		case "TruckSelection":
			Make ("TruckSelection", typeof(BikeSelectionHandler), typeof(SelectCar));
			break;
		case "Settings":
			Make ("Settings", typeof(SettingHandler));
			break;
		case "Store":
			Make ("Store", typeof(StoreHandler), typeof(OBMENOInApps), typeof(AdsManager));
			break;
		case "Levels":
			BuildLevels ();
			break;
		case "levelcomplete":
			Make ("levelcomplete", typeof(LevelCompleteHandler));
			break;
		case "Gamewin":
			Make ("Gamewin");
			break;
		default:
			// "Level3", for example, builds a level. "Level" alone is five characters and falls
			// through to "no scene". BuildLevel doesn't read the number.
			if (scene.StartsWith ("Level") && scene.Length > 5)
				BuildLevel ();
			else
				Console.WriteLine ("no scene " + scene);
			break;
		}
	}

	/// <summary>The in-level HUD: GameHandler with its trucks, start points, goods, HUD and screens.</summary>
	static void BuildLevels ()
	{
		// The HUD textures become children of UI.
		GameObject ui = Make ("UI");
		foreach (string hud in new[] { "_gear", "CarBrakePedal", "CarAccelerator", "CarCamera", "BTN_Pause", "TEX_GOODS_BG", "TEX_TIMMER_BG", "TEX_TUTORIAL" })
			Make (hud, ui, typeof(GUITexture));
		Make ("timeText", ui, typeof(GUIText));
		Make ("NoOfGoods", ui, typeof(GUIText));
		// Every screen starts hidden. TEX_TUTORIAL was made just above, so Scene.Find reuses it
		// rather than making a second object.
		foreach (string screen in new[] { "TEX_TUTORIAL", "pauseScreen", "LevelFailScreen", "LevelCompleteScreen", "SharePopupScreen", "RateMeScreen", "RateMeScreen2", "RateMeScreen3" })
			(Scene.Find (screen) ?? Make (screen)).SetActive (false);
		// Each start point gets its own position, so Truckposs3 sits at (300, 3, 0) and the ten
		// can be told apart.
		for (int i = 1; i <= 10; i++)
			Make ("Truckposs" + i).transform.position = new Vector3 (i * 100, i, 0);
		GameHandler handler = Make ("GameHandler", typeof(GameHandler)).GetComponent<GameHandler> ();
		// The field is set through reflection because it may be non-public. The four blanks are in
		// the order AcceleratorUp, AcceleratorDown, BrakeUp, BrakeDown.
		Set (handler, "ControlTexture", new[] { Blank ("AcceleratorUp"), Blank ("AcceleratorDown"), Blank ("BrakeUp"), Blank ("BrakeDown") });
		Make ("GoodsHandler", typeof(GoodsHandler));
		// Several leaves only the first view, CubeCamara, in its current state and hides the
		// others.
		Make ("VehicleProperties", typeof(VehicleProperties)).GetComponent<VehicleProperties> ().views = Several ("CubeCamara", "DriverCamara", "topviewcamera");
		Make ("SimpleActivatorMenu", typeof(SimpleActivatorMenu)).GetComponent<SimpleActivatorMenu> ().objects = Several ("Object1", "Object2", "Object3");
	}

	/// <summary>Level1 … Level10: the truck, its controls and the level's triggers.</summary>
	static void BuildLevel ()
	{
		// Each of these carries a Collider, so "hit" and "enter" can name them.
		foreach (string name in new[] { "CubeCamara", "DriverCamara", "topviewcamera", "standby", "Light", "TruckFrontLight", "Blast Prefab", "Destination", "road_DeadPoint", "obstacle", "stonehitter", "stonehitter1", "stonehitter2" })
			Make (name, typeof(Collider));
		Make ("blastsound", typeof(AudioSource));
		foreach (string name in new[] { "pause", "pausescreen", "helpPop", "AcceleratorHelp", "BrakeHelp", "GearHelp", "SteeringHelp" })
			Make (name, typeof(GUITexture));
		// The falling stones start hidden.
		foreach (string name in new[] { "fallingston", "fallingston1", "fallingston2" })
			Make (name).SetActive (false);
		GameObject tool = Make ("ToolRig");
		// The tool is kinematic and sits under ToolRig, which is moved to z = 50.
		Make ("Tool", tool, typeof(Rigidbody), typeof(ToolsHandler)).GetComponent<Rigidbody> ().isKinematic = true;
		Make ("ToolTrigger", tool, typeof(Collider));
		tool.transform.position = new Vector3 (0, 0, 50);

		// The pedals, wheel and lever live under controlsObject. Wire gives multitouch's
		// controlsObject field this object by its name.
		GameObject controls = Make ("controlsObject");
		Make ("accelerator", controls, typeof(GUITexture));
		Make ("brake", controls, typeof(GUITexture));
		Make ("SteeringWheel", controls, typeof(GUITexture), typeof(steerworking));
		Make ("GearLever", controls, typeof(GUITexture), typeof(changetexture));
		Make ("HUD", typeof(multitouch));
		Make ("FollowCamera", typeof(newsmoothfollow));

		GameObject truck = Make ("Truck", typeof(Rigidbody), typeof(JControlledCar));
		Make ("truck", truck);
		Make ("cabin", truck);
		Make ("Driverposition", truck);
		List<JCar.WheelData> wheels = new List<JCar.WheelData> ();
		// front is true for WheelFL and WheelFR only, since neither "BL" nor "BR" contains an F.
		foreach (string name in new[] { "WheelFL", "WheelFR", "WheelBL", "WheelBR" })
			wheels.Add (new JCar.WheelData { col = Make (name, truck, typeof(WheelCollider)).GetComponent<WheelCollider> (), front = name.Contains ("F") });
		// The wheels are set here directly. Wire leaves them alone because it fills only Unity
		// object fields.
		truck.GetComponent<JControlledCar> ().wheels = wheels.ToArray ();
		truck.GetComponent<JControlledCar> ().toolTrigger = Scene.Find ("ToolTrigger");
	}

	static GameObject Make (string name, params Type[] components)
	{
		return Make (name, null, components);
	}

	/// <summary>
	/// A falsy parent means a root object. Components are added in the order given.
	/// </summary>
	static GameObject Make (string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject (name);
		if (parent)
			go.transform.parent = parent.transform;
		foreach (Type type in components)
			go.AddComponent (type);
		return go;
	}

	/// <summary>
	/// Objects that already exist are reused by name and any missing ones are made. Every object
	/// after the first is hidden; the first keeps its state.
	/// </summary>
	static GameObject[] Several (params string[] names)
	{
		GameObject[] objects = names.Select (n => Scene.Find (n) ?? Make (n)).ToArray ();
		for (int i = 1; i < objects.Length; i++)
			objects [i].SetActive (false);
		return objects;
	}

	static Texture2D Blank (string name)
	{
		// This 1×1 texture carries only a name, which Show prints.
		return new Texture2D (1, 1) { name = name };
	}

	static void Set (object target, string field, object value)
	{
		// A missing field gives a null FieldInfo from GetField, so the call throws.
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (target, value);
	}

	/// <summary>Each empty field of art or of a scene object gets the scene's object named after it.</summary>
	static void Wire (MonoBehaviour script)
	{
		for (Type t = script.GetType (); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				// Only public or [SerializeField] fields are filled, as Unity serializes them. A
				// field already holding a live Unity Object is kept, so values set during Build,
				// such as toolTrigger, survive.
				if (!f.IsPublic && !f.IsDefined (typeof(SerializeField)) || f.GetValue (script) is Object && (Object)f.GetValue (script))
					continue;
				if (f.FieldType == typeof(GUIStyle) && f.GetValue (script) == null)
					f.SetValue (script, new GUIStyle ());
				else if (typeof(Texture).IsAssignableFrom (f.FieldType))
					f.SetValue (script, Blank (f.Name));
				else if (f.FieldType == typeof(GameObject))
					f.SetValue (script, Named (f.Name) ?? Make (f.Name));
				else if (typeof(Component).IsAssignableFrom (f.FieldType) && f.FieldType.Namespace == "UnityEngine")
					f.SetValue (script, Find (f.Name, f.FieldType));
			}
		// No tool is attached until the truck meets the tool trigger.
		if (script is JControlledCar)
			((JControlledCar)script).mg_AttachedTool = null;
	}

	static Component Find (string name, Type type)
	{
		// When no object has the name, an empty one is made; when the object lacks the type, the
		// type is added. Either way the field ends up non-null.
		GameObject go = Named (name) ?? Make (name);
		foreach (Component c in go.GetComponents<Component> ())
			if (type.IsInstanceOfType (c))
				return c;
		return go.AddComponent (type);
	}

	/// <summary>A place on screen for each texture, clear of the truck's OnGUI buttons.</summary>
	static void Place (GUITexture texture)
	{
		// Every texture gets a 100×60 pixel inset. Positions fill rows of ten: the 13th texture,
		// place 12, goes to (0.2, 0.3), and the tenth row starts at y = 1.1.
		texture.pixelInset = new Rect (0, 0, 100, 60);
		texture.transform.position = new Vector3 ((place % 10) * 0.1f, 0.2f + (place / 10) * 0.1f, 0);
		place++;
	}
}
