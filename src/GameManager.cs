/*
 * Runs one dart level: Start reads the current level from the PlayerPrefs key "LevelM1", activates
 * that level's object and sets the dart count and the static boundary, direction and speed values
 * for it, some levels also starting a coroutine that keeps changing the speed. Each tap outside
 * the home button spawns a "ball" resource and decrements the remaining darts. Darts report back
 * by SendMessage, with CheckDarts after landing and LevelFailByTime on a fail, and this class then
 * loads the LevelComplete or LevelFail scene after a short delay.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	public GUITexture homeGui;
	public static int boundaryT;
	public static int boundaryA;
	public static bool negativeVal;
	public static float tileMoverSpeed = 2;
	public static float deltaTimeGame;
	public GUIText currentDartText;
	/// <summary>
	/// Darts still to throw; set by SetTask, decremented per tap and shown in currentDartText.
	/// </summary>
	int currentDartNo;
	public GameObject[] levels;
	public static int failCount;
	/// <summary>
	/// Reference screen size in pixels that GuiTextureSizer scales textures against.
	/// </summary>
	private float buildTexPageWidth = 800;
	private float buildTexPageHeight = 1280;
	void Start () {
		
		// An unset or non-positive level is forced to 1, so SetTask never reads level 0 or below.
		if (PlayerPrefs.GetInt ("LevelM1") <= 0) {
			PlayerPrefs.SetInt ("LevelM1", 1);
		}
		// Font size tracks screen height, e.g. 1920 / 15 = 128.
		currentDartText.fontSize = Screen.height / 15;
		GuiTextureSizer (homeGui, 128, 107);
		SetTask ();
		// Reset each time the scene starts, since a static keeps its value across scene loads.
		failCount = 0;
		HideGPlus ();
		ShowBanner ();
	}
	void ShowBanner(){
	}
	void HideGPlus(){
	}
	void Update () {
		// Input is ignored while any object named LoginObj, MoreGameP or ExitPage exists.
		if (GameObject.Find ("LoginObj") == null && GameObject.Find ("MoreGameP") == null && GameObject.Find ("ExitPage") == null) {
			// A press on the home button must not also throw a dart, so taps inside its rect skip
			// CheckTap.
			if (homeGui.GetScreenRect().Contains(Input.mousePosition)) {
				
			} else {
				CheckTap ();
			}
			ButtonClick ();
		}
	}
	void ButtonClick(){
		if (homeGui.GetScreenRect ().Contains (Input.mousePosition)) {
			if (Input.GetMouseButtonDown (0)) {
				Application.LoadLevel ("Menu");
			}
		}
	}
	void SetTask(){
		// The level number is used directly as the index, so element 1 belongs to level 1 and the
		// array needs more elements than the highest level played.
		levels [PlayerPrefs.GetInt ("LevelM1")].SetActive (true);
		// Each case pairs a positive tileMoverSpeed with negativeVal true and a negative
		// boundaryT, and a negative speed with the reverse; level 3, for example, gives 8 darts,
		// speed -2, boundaryT 6 and boundaryA -6. A level with no case keeps the previous static
		// values and leaves currentDartNo at 0.
		switch (PlayerPrefs.GetInt("LevelM1")) {
		case 1:
			currentDartNo = 3;
			boundaryT = -6;
			boundaryA = 6;
			tileMoverSpeed = 2;
			negativeVal = true;
			break;
		case 2:
			currentDartNo = 5;
			boundaryT = -6;
			boundaryA = 6;
			tileMoverSpeed = 2;
			negativeVal = true;
			break;
		case 3:
			currentDartNo = 8;
			boundaryT = 6;
			boundaryA = -6;
			tileMoverSpeed = -2;
			negativeVal = false;
			break;
		case 4:
			currentDartNo = 8;
			boundaryT = 6;
			boundaryA = -6;
			tileMoverSpeed = -2;
			negativeVal = false;
			break;
		case 5:
			currentDartNo = 10;
			boundaryT = 6;
			boundaryA = -6;
			tileMoverSpeed = -2;
			negativeVal = false;
			break;
		case 6:
			currentDartNo = 10;
			boundaryT = 6;
			boundaryA = -6;
			tileMoverSpeed = -2;
			negativeVal = false;
			StartCoroutine (ChangeSpeedVal1 ());
			break;
		case 7:
			currentDartNo = 10;
			boundaryT = -6;
			boundaryA = 6;
			tileMoverSpeed = 2;
			negativeVal = true;
			StartCoroutine (ChangeSpeedVal2 ());
			break;
		case 8:
			currentDartNo = 10;
			boundaryT = -6;
			boundaryA = 6;
			tileMoverSpeed = 2;
			negativeVal = true;
			StartCoroutine (ChangeSpeedVal2 ());
			break;
		case 9:
			currentDartNo = 10;
			boundaryT = 6;
			boundaryA = -6;
			tileMoverSpeed = -2;
			negativeVal = false;
			StartCoroutine (ChangeSpeedVal1 ());
			break;
		case 10:
			currentDartNo = 10;
			boundaryT = -6;
			boundaryA = 6;
			tileMoverSpeed = 3;
			negativeVal = true;
			StartCoroutine (ChangeSpeedVal3 ());
			break;
		case 11:
			currentDartNo = 10;
			boundaryT = 6;
			boundaryA = -6;
			tileMoverSpeed = -3;
			negativeVal = false;
			StartCoroutine (ChangeSpeedVal4 ());
			break;
		case 12:
			currentDartNo = 10;
			boundaryT = 6;
			boundaryA = -6;
			tileMoverSpeed = -3;
			negativeVal = false;
			StartCoroutine (ChangeSpeedVal4 ());
			break;
		case 13:
			currentDartNo = 12;
			boundaryT = 6;
			boundaryA = -6;
			tileMoverSpeed = -1;
			negativeVal = false;
			StartCoroutine (ChangeSpeedVal5 ());
			break;
		case 14:
			currentDartNo = 12;
			boundaryT = -6;
			boundaryA = 6;
			tileMoverSpeed = 1;
			negativeVal = true;
			StartCoroutine (ChangeSpeedVal6 ());
			break;
		case 15:
			currentDartNo = 13;
			boundaryT = -6;
			boundaryA = 6;
			tileMoverSpeed = 1;
			negativeVal = true;
			StartCoroutine (ChangeSpeedVal6 ());
			break;
		case 16:
			currentDartNo = 13;
			boundaryT = 6;
			boundaryA = -6;
			tileMoverSpeed = -1;
			negativeVal = false;
			StartCoroutine (ChangeSpeedVal5 ());
			break;
		case 17:
			currentDartNo = 15;
			boundaryT = 7;
			boundaryA = -7;
			tileMoverSpeed = -1;
			negativeVal = false;
			StartCoroutine (ChangeSpeedVal5 ());
			break;
		case 18:
			currentDartNo = 15;
			boundaryT = -7;
			boundaryA = 7;
			tileMoverSpeed = 1;
			negativeVal = true;
			StartCoroutine (ChangeSpeedVal6 ());
			break;
		case 19:
			currentDartNo = 15;
			boundaryT = -7;
			boundaryA = 7;
			tileMoverSpeed = 2;
			negativeVal = true;
			StartCoroutine (ChangeSpeedVal7 ());
			break;
		case 20:
			currentDartNo = 15;
			boundaryT = 7;
			boundaryA = -7;
			tileMoverSpeed = -2;
			negativeVal = false;
			StartCoroutine (ChangeSpeedVal8 ());
			break;
		case 21:
			currentDartNo = 16;
			boundaryT = 7;
			boundaryA = -7;
			tileMoverSpeed = -2;
			negativeVal = false;
			StartCoroutine (ChangeSpeedVal8 ());
			break;
		case 22:
			currentDartNo = 16;
			boundaryT = -7;
			boundaryA = 7;
			tileMoverSpeed = 2;
			negativeVal = true;
			StartCoroutine (ChangeSpeedVal7 ());
			break;
		case 23:
			currentDartNo = 20;
			boundaryT = -9;
			boundaryA = 9;
			tileMoverSpeed = 2;
			negativeVal = true;
			StartCoroutine (ChangeSpeedVal7 ());
			break;
		case 24:
			currentDartNo = 20;
			boundaryT = 9;
			boundaryA = -9;
			tileMoverSpeed = -2;
			negativeVal = false;
			StartCoroutine (ChangeSpeedVal1 ());
			break;
		case 25:
			currentDartNo = 20;
			boundaryT = -9;
			boundaryA = 9;
			tileMoverSpeed = 2;
			negativeVal = true;
			StartCoroutine (ChangeSpeedVal2 ());
			break;
		case 26:
			currentDartNo = 20;
			boundaryT = -9;
			boundaryA = 9;
			tileMoverSpeed = 2;
			negativeVal = true;
			StartCoroutine (ChangeSpeedVal3 ());
			break;
		case 27:
			currentDartNo = 20;
			boundaryT = 9;
			boundaryA = -9;
			tileMoverSpeed = -2;
			negativeVal = false;
			StartCoroutine (ChangeSpeedVal4 ());
			break;
		case 28:
			currentDartNo = 20;
			boundaryT = 9;
			boundaryA = -9;
			tileMoverSpeed = -2;
			negativeVal = false;
			StartCoroutine (ChangeSpeedVal5 ());
			break;
		case 29:
			currentDartNo = 20;
			boundaryT = -9;
			boundaryA = 9;
			tileMoverSpeed = 2;
			negativeVal = true;
			StartCoroutine (ChangeSpeedVal6 ());
			break;
		case 30:
			currentDartNo = 20;
			boundaryT = -9;
			boundaryA = 9;
			tileMoverSpeed = 2;
			negativeVal = true;
			StartCoroutine (ChangeSpeedVal7 ());
			break;
		}
		currentDartText.text = currentDartNo + "";
	}
	/// <summary>
	/// Loops for as long as this object lives: after 2.5 s the speed becomes -3.5, after another
	/// 2.5 s it returns to -2, then a fresh copy starts, giving a 5 s cycle.
	/// </summary>
	IEnumerator ChangeSpeedVal1(){
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = -3.5f;
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = -2;
		StartCoroutine (ChangeSpeedVal1 ());
	}
	IEnumerator ChangeSpeedVal2(){
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = 4;
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = 2;
		StartCoroutine (ChangeSpeedVal2 ());
	}
	IEnumerator ChangeSpeedVal3(){
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = 4;
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = 3;
		StartCoroutine (ChangeSpeedVal3 ());
	}
	IEnumerator ChangeSpeedVal4(){
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = -4;
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = -3;
		StartCoroutine (ChangeSpeedVal4 ());
	}
	/// <summary>
	/// A three-step cycle of 7.5 s; on levels that start at -1 it runs -1, -2, -4 and back to -1,
	/// each value held 2.5 s.
	/// </summary>
	IEnumerator ChangeSpeedVal5(){
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = -2;
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = -4;
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = -1;
		StartCoroutine (ChangeSpeedVal5 ());
	}
	IEnumerator ChangeSpeedVal6(){
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = 2;
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = 4;
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = 1;
		StartCoroutine (ChangeSpeedVal6 ());
	}
	/// <summary>
	/// Four steps, 10 s per cycle; every value is positive, matching the positive starting speed of
	/// each level that starts it.
	/// </summary>
	IEnumerator ChangeSpeedVal7(){
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = 2;
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = 3;
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = 4;
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = 1;
		StartCoroutine (ChangeSpeedVal7 ());
	}
	IEnumerator ChangeSpeedVal8(){
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = -2;
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = -3;
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = -4;
		yield return new WaitForSeconds (2.5f);
		tileMoverSpeed = -1;
		StartCoroutine (ChangeSpeedVal8 ());
	}
	/// <summary>
	/// Runs on each landed dart; only when no darts remain and failCount is 0 is the result
	/// checked. failCount is read again after the 1 s delay, so a change to it within that second
	/// decides the outcome.
	/// </summary>
	void CheckDarts(){
		if (currentDartNo <= 0 && failCount == 0) {
			Invoke ("CheckLevelCompleteByTime", 1);
		}
	}
	void CheckLevelCompleteByTime(){
		if (failCount == 0) {
			Debug.Log ("Level Complete");
			LevelComplete ();
		} else {
			LevelFail ();
			Debug.Log ("LevelFail");
		}
	}
	void LevelComplete(){
		Application.LoadLevel ("LevelComplete");
	}
	void LevelFailByTime(){
		Invoke ("LevelFail",0.5f);
	}
	void LevelFail(){
		Application.LoadLevel ("LevelFail");
	}
	void CheckTap(){
		if (Input.GetMouseButtonDown (0)) {
			// No dart is spawned once the count reaches 0, so it never goes negative.
			if (currentDartNo != 0) {
				// Instantiate without a position keeps the prefab's own position and rotation.
				Instantiate (Resources.Load ("ball"));
				currentDartNo--;
				currentDartText.text = currentDartNo + "";
			}
		}
	}
	/// <summary>
	/// Sizes the texture in proportion to the 800x1280 reference: the 128x107 home button on a
	/// 1080x1920 screen becomes 1080*0.16 = 172.8 by 1920*107/1280 = 160.5 pixels, anchored at the
	/// texture's origin.
	/// </summary>
	void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight){
		guiTexture.pixelInset = new Rect (0f, 0f, Screen.width * (textureWidth / buildTexPageWidth),  Screen.height * ( textureHeight / buildTexPageHeight)); 
	}
}
