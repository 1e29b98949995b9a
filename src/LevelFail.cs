/*
 * Runs the level-failed screen. On start it adds one to AdCountTime and schedules an ad after a
 * random delay, without changing any stored level. Update raycasts each left click and acts on the
 * name of the object hit: PlayBtn reloads the current mode's scene and Home loads Menu. The
 * MoreGame, FaceBook and LeadGui handlers in this class have empty bodies, so those clicks do
 * nothing here.
 */
using UnityEngine;
using System.Collections;

public class LevelFail : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// This is the same key the level-complete screen raises, so wins and losses add to one
		// shared count.
		PlayerPrefs.SetInt("AdCountTime",PlayerPrefs.GetInt("AdCountTime")+1);
		StartCoroutine(ShowAd("levelFail", 0.45f, 0.65f));
		Invoke("ShowCBannerAds", 0.25f);
		SendDataToGoogle();
		ShowGPlus();
	}
	
	void OnDisable () {
	}
	
	void ShowCBannerAds () {
	}
	
	IEnumerator ShowAd(string at,float xval, float yval)
	{
		// Called from Start, this waits a random 0.45 to 0.65 seconds.
		yield return new WaitForSeconds(Random.Range(xval, yval));
		if(JAllCalls.instance)
		{
			JAllCalls.instance.ShowAdAt(at,xval,yval);
		}
	}
	
	void AddPushwoosh () {
	}

	void SendDataToGoogle () {
	}

	void HideBanner () {
		if(JAllCalls.instance)
		{
			JAllCalls.instance.HideBanner();
		}
	}
	
	void ShowBanner () {
		if(JAllCalls.instance)
		{
			JAllCalls.instance.ShowBanner();
		}
	}
	
	void ShowGPlus () {
	}
	
	void HideGplus () {
	}
	
	void RequestJAdFullScreen () {
		// SendMessage calls a method with this name on the components of the object named
		// AdController.
		if(GameObject.Find("AdController"))
			GameObject.Find("AdController").SendMessage("RequestJAdFullScreen");
	}
	
	void OpenLeaderBoard () {
	}
	
	void OpenAchievements () {
	}

	void OpenMoreGame () {
	}
	
	void OpenStore(){
		if(GameObject.Find("AdController"))
			GameObject.Find("AdController").SendMessage("OpenStore");
	}
	
	void UnlockAch () {
	}

	void SubmitScore () {
	}
	
	void OpenFacebook () {
	}
	
	void Update () {
		CheckSelection();
	}
	
	void CheckSelection(){
		if(Input.GetMouseButtonDown(0)) 
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit,1000)) 
			{
				
				// No level key is changed on this screen, so PlayBtn retries the mode at its
				// stored level.
				if(hit.transform.gameObject.name == "PlayBtn")
				{
					LoadLevel();
				}
				if(hit.transform.gameObject.name == "MoreGame"){
					OpenMoreGame();
				}
				if(hit.transform.gameObject.name == "FaceBook"){
					OpenFacebook();
				}
				if(hit.transform.gameObject.name == "LeadGui")
				{
					OpenLeaderBoard();
				}
				if(hit.transform.gameObject.name == "Home"){
					Application.LoadLevel("Menu");
				}
				}
			}
		}
	
	void LoadLevel(){
		// Modes other than 1 to 3 load nothing.
		switch(PlayerPrefs.GetInt("mode"))
		{
		case 1:
			Application.LoadLevel("InGameM1");
			break;
		case 2:
			Application.LoadLevel("InGameM2");
			break;
		case 3:
			Application.LoadLevel("InGameM3");
			break;
		}
	}
}
