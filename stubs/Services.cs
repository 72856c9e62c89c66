// Stand-ins for the outside services the scripts call: the iTween tween library, cross-platform input, in-app billing, ads and push tags.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// No frame clock: every tween reaches its end value at once.
public class iTween
{
	public enum EaseType
	{
		linear,
		spring,
		easeOutBack
	}

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		target.transform.localScale = (Vector3)args ["scale"];
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		target.transform.position = (Vector3)args ["position"];
	}

	public static void FadeTo (GameObject target, Hashtable args)
	{
		float a = Convert.ToSingle (args ["a"]);
		GUITexture texture = target.GetComponent<GUITexture> ();
		if (texture != null) {
			Color c = texture.color;
			c.a = a;
			texture.color = c;
		}
		GUIText text = target.GetComponent<GUIText> ();
		if (text != null) {
			Color c = text.color;
			c.a = a;
			text.color = c;
		}
	}
}

public static class CrossPlatformInput
{
	public static bool GetButtonDown (string name)
	{
		return Input.GetButtonDown (name);
	}
}

// Billing answers unpaid: nothing is bought and nothing unlocks.
public static class GoogleIAB
{
	public static List<string> notBought = new List<string> ();

	public static void purchaseProduct (string sku)
	{
		Debug.Log ("GoogleIAB: " + sku + " not bought");
		notBought.Add (sku);
	}
}

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;

	void Awake ()
	{
		Instance = this;
	}
}

public static class PushNotificator
{
	public static Dictionary<string, string> tags = new Dictionary<string, string> ();

	public static void setPushTag (string key, string value)
	{
		Debug.Log ("PushNotificator: " + key + " = " + value);
		tags [key] = value;
	}
}
