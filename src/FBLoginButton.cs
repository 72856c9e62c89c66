using UnityEngine;

public class FBLoginButton : MonoBehaviour
{
	public static FBLoginButton Obj;
	// When set, a share asked for at login is an invite share rather than a level share.
	public bool InviteFbShare;

	public delegate void Login ();

	public static event Login LoginEvent;

	void Awake ()
	{
		Obj = this;
	}

	void OnMouseDown ()
	{
		if (LoginEvent != null)
			LoginEvent ();
	}
}
