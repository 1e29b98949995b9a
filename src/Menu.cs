/*
 * Drives the main menu. Three panels (menu, mode select and game type) slide along x with iTween,
 * and each left click is raycast and routed by the name of the object hit. Choosing mode1 to mode3
 * stores the mode in PlayerPrefs. New then resets that mode's level to 1 before loading its scene,
 * while Cont loads it as stored. The static adsLoadCount decides whether ShowAdvanceAds hides the
 * banner or schedules a delayed ad.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {

	public static Menu instance;
	public GameObject menuObj;
	public GameObject selectModeObj;
	public GameObject GameTypeObj;
	/// <summary>
	/// Being static, the count carries over when the menu scene is loaded again within one run.
	/// </summary>
	public static int adsLoadCount = 0;
	public GameObject backBtnSel;
	public GameObject backType;
	
	
	// Use this for initialization
	void Start () {
		// The banner is shown first, but ShowAdvanceAds may hide it again at once, as it does when
		// the count is 0.
		instance = this;
		ShowBanner();
		SendDataToGoogle();
		ShowAdvanceAds ();
		ShowGPlus ();
	}
	
	public void OnClaimDailyReward(){}
	
	public void OnCallBackSignWithGoogle(){}
	
	public void OnCallBackSignWithFacebook(){}
	
	public void OnCallBackVideo(){}
	
	public void OnCallBackPurchasedItem(int itemNo){}
	
	public void OnWatchToGetCoins(){}
	
	public void OnShop(){}
	
	void ShowAdvanceAds () {
		// Starting from 0, call 1 hides the banner, resets the count and stores 1. Calls 2 and 3
		// schedule a menu ad and store 2 and 3. Call 4 sees 3, hides the banner and stores 1
		// again. So one hide alternates with two delayed ads.
		if(adsLoadCount == 0 || adsLoadCount >= 3)
		{
			ShowCBigAds();
			HideBanner();
			adsLoadCount = 0;
		}else{
			StartCoroutine(ShowAd("menu", 0.45f, 0.65f));
		}
		adsLoadCount++;
	}
	
	void ShowCBigAds () {
	}
	
	IEnumerator ShowAd(string at,float xval, float yval)
	{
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
	}
	
	void UnlockAch () {
	}

	void SubmitScore () {
	}
	
	void OpenFacebook () {
	}
	
	// Update is called once per frame
	void Update () {
		CheckSelection();
	}
	
	void CheckSelection(){
		// Each name check is a separate if, but a hit has one name, so at most one branch runs per
		// click.
		if(Input.GetMouseButtonDown(0)) 
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit,1000)) 
			{
				
				if(hit.transform.gameObject.name == "PlayBtn")
				{
					DeTweenMenuPage();
					TweenSelectPage();
					AudioSource.PlayClipAtPoint(Resources.Load("dartThrough") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				}
				if(hit.transform.gameObject.name == "BackS")
				{
					DeTweenSelectPage();
					TweenMenuPage();
					AudioSource.PlayClipAtPoint(Resources.Load("dartThrough") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				}
				if(hit.transform.gameObject.name == "BackG")
				{
					DeTweenGameTypePage();
					AudioSource.PlayClipAtPoint(Resources.Load("dartThrough") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
					TweenSelectPage();
				}
				// The mode must be stored here before New or Cont, which both read it. With an
				// unset mode, both load nothing.
				if(hit.transform.gameObject.name == "mode1")
				{
					PlayerPrefs.SetInt("mode",1);
					DeTweenSelectPage();
					AudioSource.PlayClipAtPoint(Resources.Load("dartThrough") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
					TweenGameTypePage();
				}
				if(hit.transform.gameObject.name == "mode2")
				{
					PlayerPrefs.SetInt("mode",2);
					DeTweenSelectPage();
					TweenGameTypePage();
					AudioSource.PlayClipAtPoint(Resources.Load("dartThrough") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				}
				if(hit.transform.gameObject.name == "mode3")
				{
					PlayerPrefs.SetInt("mode",3);
					DeTweenSelectPage();
					AudioSource.PlayClipAtPoint(Resources.Load("dartThrough") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
					TweenGameTypePage();
				}
				if(hit.transform.gameObject.name == "New"){
					LoadLevelNew();
					AudioSource.PlayClipAtPoint(Resources.Load("dartThrough") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				}
				if(hit.transform.gameObject.name == "Cont"){
					LoadLevel();
					AudioSource.PlayClipAtPoint(Resources.Load("dartThrough") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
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
	/// Continues from whatever level the mode has stored.
	/// </summary>
	void LoadLevel(){
		switch(PlayerPrefs.GetInt("mode")){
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
	/// <summary>
	/// Only the chosen mode's level is reset. For example, mode 2 with LevelM2 at 17 becomes 1
	/// before InGameM2 loads, and the other modes keep their progress.
	/// </summary>
	void LoadLevelNew(){
		switch(PlayerPrefs.GetInt("mode")){
		case 1:
			PlayerPrefs.SetInt("LevelM1",1);
			Application.LoadLevel("InGameM1");
			break;
		case 2:
			PlayerPrefs.SetInt("LevelM2",1);
			Application.LoadLevel("InGameM2");
			break;
		case 3:
			PlayerPrefs.SetInt("LevelM3",1);
			Application.LoadLevel("InGameM3");
			break;
		}
	}
	
	/// <summary>
	/// Matches the BackS branch of CheckSelection.
	/// </summary>
	public void OnBackSel()
	{
		DeTweenSelectPage();
		TweenMenuPage();
		AudioSource.PlayClipAtPoint(Resources.Load("dartThrough") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
	}
	
	/// <summary>
	/// Matches the BackG branch of CheckSelection.
	/// </summary>
	public void OnBackType()
	{
		DeTweenGameTypePage();
		AudioSource.PlayClipAtPoint(Resources.Load("dartThrough") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
		TweenSelectPage();
	}
	
	#region Tweenings functions...
	void TweenMenuPage(){
		// Returning to the main menu also advances adsLoadCount, just as Start does.
		ShowAdvanceAds ();
		ShowGPlus ();
		// Panels slide to x 0 to be shown and to other x values to be hidden, and every move waits
		// 0.45 s first.
		iTween.MoveTo(menuObj.gameObject,  iTween.Hash("x", 0,  "time", .5f,  "delay", 0.45f, "easetype", "spring" ));
	}
	void DeTweenMenuPage(){
		// The menu leaves to x -15 in 0.1 s, so it clears before the next panel finishes its 0.5 s
		// move in.
		iTween.MoveTo(menuObj.gameObject,  iTween.Hash("x", -15,  "time", 0.1f,  "delay", 0.45f, "easetype", "spring" ));
	}
	void TweenSelectPage(){
		ShowGPlus ();
		// Each time the select page is shown, a levelSel ad is scheduled after 0.65 to 0.85 s.
		StartCoroutine(ShowAd("levelSel", 0.65f, 0.85f));
		iTween.MoveTo(selectModeObj.gameObject,  iTween.Hash("x", 0,  "time", .5f,  "delay", 0.45f, "easetype", "spring" ));
		iTween.MoveTo(backBtnSel.gameObject,  iTween.Hash("x", 0,  "time", .5f,  "delay", 0.45f, "easetype", "spring" ));
	}
	void DeTweenSelectPage(){
		iTween.MoveTo(selectModeObj.gameObject,  iTween.Hash("x", 15,  "time", 0.1f,  "delay", 0.45f, "easetype", "spring" ));
		// The panel exits right to x 15, while its back button takes 0.5 s to reach x 250.
		iTween.MoveTo(backBtnSel.gameObject,  iTween.Hash("x", 250,  "time", .5f,  "delay", 0.45f, "easetype", "spring" ));
	}
	void TweenGameTypePage(){
		HideGplus();
		iTween.MoveTo(GameTypeObj.gameObject,  iTween.Hash("x", 0,  "time", .5f,  "delay", 0.45f, "easetype", "spring" ));
		iTween.MoveTo(backType.gameObject,  iTween.Hash("x", 0,  "time", .5f,  "delay", 0.45f, "easetype", "spring" ));
	}
	void DeTweenGameTypePage(){
		// The type panel exits left to x -20, and its back button goes to x -225.
		iTween.MoveTo(GameTypeObj.gameObject,  iTween.Hash("x", -20,  "time", 0.1f,  "delay", 0.45f, "easetype", "spring" ));
		iTween.MoveTo(backType.gameObject,  iTween.Hash("x", -225,  "time", .5f,  "delay", 0.45f, "easetype", "spring" ));
	}
	#endregion
}
