// Stand-in for the Unity engine (UnityEngine): a plain scene of GameObjects with Unity's
// lifecycle, input set by the host each frame, and no rendering, no physics and no frame clock.
// Only the members the game's scripts and the example host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The live scene: every GameObject not destroyed, active or not.</summary>
	public static class Scene
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();
		/// <summary>While loading, Awake and OnEnable wait until EndLoad, as when Unity loads a scene file.</summary>
		public static bool loading;
		/// <summary>The level a script asked for with Application.LoadLevel, for the host to build.</summary>
		public static string levelToBuild;

		public static void BeginLoad ()
		{
			loading = true;
		}

		public static void EndLoad ()
		{
			loading = false;
			foreach (GameObject go in objects.ToList ())
				if (go.transform.parent == null)
					go.UpdateActive ();
		}

		/// <summary>Finds an object by name, inactive ones too.</summary>
		public static GameObject Find (string name)
		{
			return objects.FirstOrDefault (o => o.name == name);
		}

		/// <summary>Destroys every object that was not given to DontDestroyOnLoad.</summary>
		public static void Clear ()
		{
			foreach (GameObject go in objects.ToList ())
				if (go.transform.parent == null && !go.keep)
					Object.Destroy (go);
		}

		/// <summary>Calls a method by name on a script, private ones too, as Unity's messages do.</summary>
		internal static void Call (object target, string method, object value)
		{
			for (Type t = target.GetType (); t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != method || m.GetParameters ().Length > 1)
						continue;
					object[] args = m.GetParameters ().Length == 1 ? new object[] { value } : new object[0];
					try {
						object result = m.Invoke (target, args);
						if (result is IEnumerator && target is MonoBehaviour)
							((MonoBehaviour)target).StartCoroutine ((IEnumerator)result);
						return;
					} catch (TargetInvocationException e) {
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
					}
				}
			}
		}
	}

	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name {
			get { return _name; }
			set { _name = value; }
		}

		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return o is Object && this == (Object)o;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Destruction happens at once. Children go first, then OnDisable, then OnDestroy, then
		/// removal from the scene, so the object already tests false on the next line. Unity defers
		/// the actual destruction to the end of the current frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (!obj)
				return;
			if (obj is GameObject) {
				GameObject go = (GameObject)obj;
				foreach (Transform child in go.transform)
					Destroy (child.gameObject);
				go.transform.SetParent (null);
				go.SetActive (false);
				foreach (Component c in go.components.ToList ())
					c.Remove ();
				go.destroyed = true;
				Scene.objects.Remove (go);
			} else if (obj is Component) {
				((Component)obj).Remove ();
			}
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			go.transform.root.gameObject.keep = true;
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Scene.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType (c))
							return c;
			return null;
		}

		public override string ToString ()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keep;
		bool self = true;
		bool wasActive;
		public readonly Transform transform;

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.go = this;
			components.Add (transform);
			Scene.objects.Add (this);
			wasActive = !Scene.loading;
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return self; }
		}

		public bool activeInHierarchy {
			get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			self = value;
			UpdateActive ();
		}

		/// <summary>Calls Awake and OnEnable, or OnDisable, where the object and its children change state.</summary>
		internal void UpdateActive ()
		{
			bool now = activeInHierarchy && !Scene.loading;
			if (now != wasActive) {
				wasActive = now;
				foreach (Component c in components.ToList ())
					if (c is Behaviour)
						((Behaviour)c).ActiveChanged (now);
			}
			foreach (Transform child in transform)
				child.gameObject.UpdateActive ();
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T)
					return c as T;
			return null;
		}

		public T[] GetComponents<T> () where T : class
		{
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.go = this;
			components.Add (c);
			if (c is Behaviour && wasActive)
				(c as Behaviour).ActiveChanged (true);
			return c;
		}

		public static GameObject Find (string name)
		{
			return Scene.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public void SendMessage (string methodName)
		{
			SendMessage (methodName, null);
		}

		/// <summary>
		/// A message that no script on the object handles is skipped silently here. Unity by
		/// default logs an error when a message finds no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToList ())
				if (c is MonoBehaviour && !destroyed)
					Scene.Call (c, methodName, value);
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject {
			get { return go; }
		}

		public Transform transform {
			get { return go.transform; }
		}

		public override string name {
			get { return go.name; }
			set { go.name = value; }
		}

		public T GetComponent<T> () where T : class
		{
			return go.GetComponent<T> ();
		}

		internal virtual void Remove ()
		{
			go.components.Remove (this);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		bool awoken;
		bool live;

		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value)
					return;
				_enabled = value;
				if (awoken && live)
					Scene.Call (this, value ? "OnEnable" : "OnDisable", null);
			}
		}

		internal void ActiveChanged (bool active)
		{
			live = active;
			if (active && !awoken) {
				awoken = true;
				Scene.Call (this, "Awake", null);
			}
			if (_enabled && awoken)
				Scene.Call (this, active ? "OnEnable" : "OnDisable", null);
		}

		internal override void Remove ()
		{
			if (awoken)
				Scene.Call (this, "OnDestroy", null);
			base.Remove ();
		}
	}

	public class Coroutine
	{
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine through at once: there is no frame clock.</summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			// Yielded values that are not routines, such as WaitForSeconds or null, are stepped
			// past with no wait. In Unity they hold the routine for that time or for a frame.
			while (routine.MoveNext ())
				if (routine.Current is IEnumerator)
					StartCoroutine ((IEnumerator)routine.Current);
			return new Coroutine ();
		}

		public void Invoke (string methodName, float time)
		{
			// The delay is ignored and the method runs before Invoke returns. Unity calls it after
			// the given number of seconds.
			Scene.Call (this, methodName, null);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return _parent; }
			set { SetParent (value); }
		}

		public Transform root {
			get { return _parent == null ? this : _parent.root; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		/// <summary>Keeps the world position and rotation, as Unity does.</summary>
		public void SetParent (Transform value)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (_parent != null)
				_parent.children.Remove (this);
			_parent = value;
			if (value != null)
				value.children.Add (this);
			position = pos;
			rotation = rot;
			go.UpdateActive ();
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.TransformPoint (localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * value; }
		}

		public Vector3 TransformPoint (Vector3 p)
		{
			return position + rotation * Vector3.Scale (lossyScale, p);
		}

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 local = Quaternion.Inverse (rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3 (local.x / s.x, local.y / s.y, local.z / s.z);
		}

		public Vector3 lossyScale {
			get { return _parent == null ? localScale : Vector3.Scale (_parent.lossyScale, localScale); }
		}

		/// <summary>Enumerates a copy, so a child may leave while the loop goes on.</summary>
		public IEnumerator GetEnumerator ()
		{
			return children.ToList ().GetEnumerator ();
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero {
			get { return new Vector2 (0, 0); }
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3 (0, 0, 0); }
		}

		public static Vector3 Scale (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion (0, 0, 0, 1); }
		}

		/// <summary>Unity's order: z, then x, then y, in degrees.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		}

		static Quaternion Axis (float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (half));
		}

		public static Quaternion Inverse (Quaternion q)
		{
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 center {
			get { return new Vector2 (x + width / 2, y + height / 2); }
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public bool Contains (Vector3 point)
		{
			return Contains ((Vector2)point);
		}

		public override string ToString ()
		{
			return "(x:" + x + ", y:" + y + ", width:" + width + ", height:" + height + ")";
		}
	}

	public class RectOffset
	{
		public int left, right, top, bottom;

		public RectOffset (int left, int right, int top, int bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Texture : Object
	{
	}

	public enum TextureFormat
	{
		RGB24
	}

	public class Texture2D : Texture
	{
		readonly byte[] pixels;

		public Texture2D (int width, int height) : this (width, height, TextureFormat.RGB24, false)
		{
		}

		public Texture2D (int width, int height, TextureFormat format, bool mipmap)
		{
			pixels = new byte[width * height * 3];
		}

		/// <summary>
		/// ReadPixels and Apply are empty, so the pixel bytes stay as allocated. In Unity,
		/// ReadPixels copies from the active render target and Apply uploads the changes.
		/// </summary>
		public void ReadPixels (Rect source, int destX, int destY)
		{
		}

		public void Apply ()
		{
		}

		/// <summary>No renderer draws anything: the texture's bytes as they are.</summary>
		public byte[] EncodeToPNG ()
		{
			return pixels;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>pixelInset moved by the viewport position times the screen size.</summary>
		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState ();
		public RectOffset padding = new RectOffset (0, 0, 0, 0);
	}

	public static class GUI
	{
		/// <summary>True on the frame the pointer went down inside the rect (y counted from the top).</summary>
		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			// The image and style are ignored and nothing is drawn. Unity's GUI.Button draws
			// inside OnGUI and reports a click when the mouse is released over it, not when it is
			// pressed.
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonDown (0) && position.Contains (new Vector2 (m.x, Screen.height - m.y));
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		/// <summary>
		/// These are plain fields the host can overwrite. Unity's Screen.width and Screen.height
		/// are read-only and give the real window size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout = -2;
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("ERROR: " + message);
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
		/// <summary>Every address OpenURL was asked to open (device stand-in).</summary>
		public static readonly List<string> openedURLs = new List<string> ();

		/// <summary>Clears the scene but for kept objects; the host builds the new one.</summary>
		public static void LoadLevel (string name)
		{
			Debug.Log ("[scene] loading " + name);
			loadedLevelName = name;
			Scene.Clear ();
			Scene.levelToBuild = name;
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("[device] open " + url);
			openedURLs.Add (url);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints are kept, and only in memory for the run. Unity also stores floats and strings
		/// and writes the values to disk, so they survive a restart.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>Answers what the host set for the current frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld;
		public static bool multiTouchEnabled;
		public static readonly List<Touch> touches = new List<Touch> ();
		public static readonly HashSet<string> keysDown = new HashSet<string> ();
		public static readonly HashSet<string> buttonsDown = new HashSet<string> ();

		/// <summary>A frame with no input.</summary>
		public static void Clear ()
		{
			mouseDown = mouseHeld = false;
			touches.Clear ();
			keysDown.Clear ();
			buttonsDown.Clear ();
		}

		public static bool GetMouseButtonDown (int button)
		{
			// Only the left button (0) is modelled here; any other index gives false, unlike
			// Unity.
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButton (int button)
		{
			return button == 0 && mouseHeld;
		}

		public static int touchCount {
			get { return touches.Count; }
		}

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}

		public static bool GetKeyDown (string name)
		{
			return keysDown.Contains (name);
		}

		public static bool GetButtonDown (string name)
		{
			return buttonsDown.Contains (name);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Rigidbody : Component
	{
		public float drag;
		public bool isKinematic;
		public Vector3 velocity;

		/// <summary>No physics: a unit mass takes the force as one step of velocity.</summary>
		public void AddForce (float x, float y, float z)
		{
			velocity = velocity + new Vector3 (x, y, z);
		}
	}

	public class Collider : Component
	{
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm;
	}

	public struct JointSpring
	{
		public float spring, damper, targetPosition;
	}

	public struct JointLimits
	{
		public float min, max;
	}

	public class HingeJoint : Component
	{
		public Rigidbody connectedBody;
		public bool enableCollision;
		public Vector3 axis;
		public bool useSpring;
		public JointSpring spring;
		public bool useLimits;
		public JointLimits limits;
		public Vector3 anchor;
	}

	public class Collision
	{
		public GameObject gameObject;

		public Collision (GameObject gameObject)
		{
			this.gameObject = gameObject;
		}
	}

	public static class Physics
	{
		/// <summary>No physics: the colliders of live objects within the radius.</summary>
		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			return Scene.objects.Where (o => o.activeInHierarchy && Vector3.Distance (o.transform.position, position) <= radius)
				.Select (o => o.GetComponent<Collider> ()).Where (c => c != null).ToArray ();
		}
	}

	public static class Resources
	{
		/// <summary>A text resource shipped in Resources/ beside the build; null for anything else.</summary>
		public static Object Load (string path)
		{
			string dir = System.IO.Path.Combine (AppContext.BaseDirectory, "Resources");
			if (!System.IO.Directory.Exists (dir))
				return null;
			foreach (string file in System.IO.Directory.GetFiles (dir))
				if (System.IO.Path.GetFileNameWithoutExtension (file) == path)
					return new TextAsset { name = path, text = System.IO.File.ReadAllText (file) };
			return null;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Abs (float value)
		{
			return Math.Abs (value);
		}
	}

	public class WWWForm
	{
		public readonly Dictionary<string, object> fields = new Dictionary<string, object> ();

		public void AddField (string fieldName, string value)
		{
			fields [fieldName] = value;
		}

		public void AddBinaryData (string fieldName, byte[] contents, string fileName)
		{
			// The fileName is dropped and only the bytes are kept. Unity sends the file name with
			// the bytes in the upload.
			fields [fieldName] = contents;
		}
	}

	/// <summary>Device stand-in: prints and keeps each static call asked of a Java class.</summary>
	public class AndroidJavaClass : IDisposable
	{
		public static readonly List<string> calls = new List<string> ();
		readonly string className;

		public AndroidJavaClass (string className)
		{
			this.className = className;
		}

		public void CallStatic (string methodName, params object[] args)
		{
			string call = className + "." + methodName + "(" + string.Join (", ", args) + ")";
			Debug.Log ("[device] java " + call);
			calls.Add (call);
		}

		public void Dispose ()
		{
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds (float seconds)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height)
		{
		}
	}
}
