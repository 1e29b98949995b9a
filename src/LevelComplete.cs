/*
 * Runs the level-complete screen. On start it raises the stored level of the current mode, adds
 * one to AdCountTime, plays the completion clip at the main camera and schedules an ad after a
 * random delay. After that, Update raycasts each left click and acts on the name of the object
 * hit: it loads the next in-game scene or the menu, or calls a JAllCalls service. The mode key in
 * PlayerPrefs, set by Menu, picks both the level key raised here and the scene that PlayBtn loads.
 */
using UnityEngine;
using System.Collections;

public class LevelComplete : MonoBehaviour {

	public TextMesh levelText;
	/// <summary>
	/// Hidden together with playFrame once the mode is at its cap. An inactive object's collider is
	/// not hit by the raycast, so PlayBtn can no longer be clicked.
	/// </summary>
	public GameObject playBtn;
	public GameObject playFrame;
	
	// Use this for initialization
	void Start () {
		// Progress is saved on entering this screen, not on pressing play, so leaving by Home
		// still keeps it.
		IncrementCurrentModeLevel();
		// An unset key reads as 0, so the first completion stores 1.
		PlayerPrefs.SetInt("AdCountTime",PlayerPrefs.GetInt("AdCountTime")+1);
		StartCoroutine(ShowAd("levelCom", 0.45f, 0.65f));
		AudioSource.PlayClipAtPoint(Resources.Load("LevelComplete") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
		Invoke("ShowCBannerAds", 0.25f);
		AddPushwoosh();
		SendDataToGoogle();
		ShowGPlus();
	}
	
	void OnDisable () {
	}
	
	void ShowCBannerAds () {
	}
	
	void SetLevelText (int val) {
		levelText.text = val.ToString();
	}

	IEnumerator ShowAd(string at,float xval, float yval)
	{
		// The wait is a random value between the bounds, and the same bounds are then passed on to
		// ShowAdAt.
		yield return new WaitForSeconds(Random.Range(xval, yval));
		// Unity's bool check on the instance is false when it is null or destroyed, so the ad is
		// skipped then.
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
	}
	
	void OpenLeaderBoard () {
		if(JAllCalls.instance)
		{
			JAllCalls.instance.ShowLeaderboard();
		}
	}
	
	void OpenAchievements () {
		if(JAllCalls.instance)
		{
			JAllCalls.instance.ShowAchievement();
		}
	}

	void OpenMoreGame () {
		if(JAllCalls.instance)
		{
			JAllCalls.instance.ShowMoreGames();
		}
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
		if(JAllCalls.instance)
		{
			JAllCalls.instance.Share();
		}
	}
	
	/// <summary>
	/// Mode 1 and 2 stop at level 30, mode 3 at 41. At the cap the stored level stays and the play
	/// button and frame are hidden, so the player can only leave. An unset or unknown mode changes
	/// nothing and leaves the text as it was.
	/// </summary>
	void IncrementCurrentModeLevel () {
		// Example for mode 1: a stored 29 becomes 30 and 30 is shown. The next completion finds
		// 30, which is not below the cap, so it shows 30 again and hides play.
		switch(PlayerPrefs.GetInt("mode"))
		{
		case 1:
			if(PlayerPrefs.GetInt("LevelM1")<30)
			{
				PlayerPrefs.SetInt("LevelM1",PlayerPrefs.GetInt("LevelM1")+1);
				SetLevelText(PlayerPrefs.GetInt("LevelM1"));
			}
			else
			{
				SetLevelText(PlayerPrefs.GetInt("LevelM1"));
				Debug.Log("You Won");
				playBtn.SetActive(false);
				playFrame.SetActive(false);
			}
			break;
		case 2:
			if(PlayerPrefs.GetInt("LevelM2")<30)
			{
				PlayerPrefs.SetInt("LevelM2",PlayerPrefs.GetInt("LevelM2")+1);
				SetLevelText(PlayerPrefs.GetInt("LevelM2"));
			}
			else
			{
				SetLevelText(PlayerPrefs.GetInt("LevelM2"));
				Debug.Log("You Won");
				playBtn.SetActive(false);
				playFrame.SetActive(false);
			}
			break;
		case 3:
			// Mode 3 goes up to 41 instead of 30.
			if(PlayerPrefs.GetInt("LevelM3")<41)
			{
				PlayerPrefs.SetInt("LevelM3",PlayerPrefs.GetInt("LevelM3")+1);
				SetLevelText(PlayerPrefs.GetInt("LevelM3"));
			}
			else
			{
				SetLevelText(PlayerPrefs.GetInt("LevelM3"));
				Debug.Log("You Won");
				playBtn.SetActive(false);
				playFrame.SetActive(false);
			}
			break;

		}
	}
	
	void Update () {
		CheckSelection();
	}
	
	void CheckSelection(){
		// Only the frame in which the left button goes down counts, and the ray reaches 1000 units
		// and hits colliders only.
		if(Input.GetMouseButtonDown(0)) 
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit,1000)) 
			{
				
				if(hit.transform.gameObject.name == "PlayBtn")
				{
					LoadLevel();
				}
				if(hit.transform.gameObject.name == "Home")
				{
					Application.LoadLevel("Menu");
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
			}
		}
	}
	
	/// <summary>
	/// An unset or unknown mode loads nothing, so PlayBtn then does nothing.
	/// </summary>
	void LoadLevel(){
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
