/*
 * Runs a settings screen built from GUITexture elements. On Start each texture's pixel inset is
 * rescaled through ScaleController, then iTween fades the elements in on staggered delays. Each
 * left mouse press is hit-tested against the back, mgames and sound textures, and a hit plays a
 * shrink effect. The back button then waits briefly and loads the Menu scene.
 */
using UnityEngine;
using System.Collections;
using System;

public class SettingHandler : MonoBehaviour
{
	[SerializeField]
	private GUITexture  Title,BackBtn, mgames, SoundBtn, FadeBG, SettingBG, S_Upper, S_Lower;

	float delay = 1f;


	void OnButtonClick( GameObject btnEffect)
	{
		// Two chained tweens: x and y shrink toward 0.02 over 0.1 s with z kept, then a second
		// tween starting 0.05 s later takes them to 0.
		iTween.ScaleTo (btnEffect, iTween.Hash ("scale",new Vector3( 0.02f, 0.02f,btnEffect.transform.localScale.z),"time", .1f, "easetype", iTween.EaseType.easeOutBack));

		
		iTween.ScaleTo (btnEffect, iTween.Hash ("scale",new Vector3( 0f, 0f,btnEffect.transform.localScale.z),"time", .1f,"delay",.05f, "easetype", iTween.EaseType.linear));
	}
	
	IEnumerator RequestToLoad(string levelName,GameObject btnEffect)
	{
		OnButtonClick(btnEffect);
		// The 0.3 s wait outlasts the shrink tweens, which end around 0.15 s, so the effect plays
		// before the scene changes.
		yield return new WaitForSeconds (.3f);

		Application.LoadLevel (levelName);
	}

	void SetToScaledRected(GUITexture guiObject){
		
		ScaleController.scaledRected( guiObject.gameObject.GetComponent<GUITexture>().pixelInset.width,guiObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		guiObject.pixelInset = new Rect(0f,0f, Screen.width/ScaleController.yDivValue, Screen.width/ScaleController.yValue);
	}

	void SetToScaleController(GUITexture gObject){
		// The texture's current inset width and height go to ScaleController, and the returned
		// rect replaces the inset at origin 0,0.
		gObject.pixelInset = ScaleController.scaledRect (0f, 0f,
		                                                        gObject.gameObject.GetComponent<GUITexture> ().pixelInset.width,
		                                                        gObject.gameObject.GetComponent<GUITexture> ().pixelInset.height);
	}


	// Use this for initialization
	void Start () {

		SetToScaleController (Title);
		SetToScaleController (BackBtn);
		SetToScaleController (mgames);
		SetToScaleController (SoundBtn);
		SetToScaleController (SettingBG);
		SetToScaleController (S_Upper);
		SetToScaleController (S_Lower);
		SetToScaleController (FadeBG);


		EntryAnimation();

	}

	void EntryAnimation(){
		// With delay at 0, Title starts at once. The others use fixed delays, such as SettingBG at
		// 0.1 s and SoundBtn at 0.8 s, and each fades to half alpha over 0.7 s.
		delay = 0;
		iTween.FadeTo (Title.gameObject, iTween.Hash ("a", .5, "time", .7f, "delay", delay,  "easetype", iTween.EaseType.linear));

		iTween.FadeTo (BackBtn.gameObject, iTween.Hash ("a", .5, "time", .7f, "delay", .5f  , "easetype", iTween.EaseType.linear));

		iTween.FadeTo (mgames.gameObject, iTween.Hash ("a", .5, "time", .7f, "delay", .6f  , "easetype", iTween.EaseType.linear));

		iTween.FadeTo (SoundBtn.gameObject, iTween.Hash ("a", .5, "time", .7f, "delay", .8f  , "easetype", iTween.EaseType.linear));

		iTween.FadeTo (SettingBG.gameObject, iTween.Hash ("a", .5, "time", .7f, "delay", .1f  , "easetype", iTween.EaseType.spring));

		iTween.FadeTo (FadeBG.gameObject, iTween.Hash ("a", .5, "time", 0f, "delay", 0f  , "easetype", iTween.EaseType.spring));
	}

	#region any update
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown(0)) {
			
			MovementControl(Input.mousePosition);
		}
	}
	#endregion

	void MovementControl(Vector2 position){
		// These are separate ifs, so a press inside overlapping rects triggers each matching
		// button.
		if(BackBtn.GetScreenRect().Contains(position)){
			OnButtonClick(BackBtn.gameObject);
			StartCoroutine(RequestToLoad("Menu",BackBtn.gameObject));
		}
		if (mgames.GetScreenRect().Contains(position)){
			OnButtonClick(mgames.gameObject);
			Debug.Log("mgames");
			gameConfigs.moreGames();

		}
		
		if(SoundBtn.GetScreenRect().Contains(position)){
			OnButtonClick(SoundBtn.gameObject);
		}
	}
}
