/*
 * Static wrappers around PlayerPrefs for coins, level, selected player, per-level and per-player
 * unlocks, scores and stars, plus two static fields held only in memory. Each getter reads the
 * same key its setter writes. Per-level and per-player keys are built by concatenation, e.g. level
 * 3 gives "IsLevel3Unlock" and "Level3Star".
 */
using UnityEngine;

public class GameData : MonoBehaviour {
	public static bool canLoadDailyReward;
	public static int vipBonus = 1;

	/// <summary>
	/// The type string itself is the key; an unset key returns 0.
	/// </summary>
	public static int GetCurrentVideoWatchCount(string _type)
	{
		return PlayerPrefs.GetInt(_type);
	}

	public static void SetCurrentVideoWatchCount(string _type, int watchCount){
		PlayerPrefs.SetInt(_type, watchCount);
	}		

	public static int GetCoins(){
		return PlayerPrefs.GetInt("Coins");
	}

	public static void SetCoins(int value){
		PlayerPrefs.SetInt("Coins", value);
	}

	public static int GetLevel(){
		// Defaults to level 1 when nothing has been saved.
		return PlayerPrefs.GetInt("Level",1);
	}

	public static void SetLevel(int levelNo){
		PlayerPrefs.SetInt("Level", levelNo);
	}

	public static int GetCurrentPlayer(){
		// Defaults to player 1 when nothing has been saved.
		return PlayerPrefs.GetInt("CurrentPlayer",1);
	}

	public static void SetCurrentPlayer(int playerNo){
		PlayerPrefs.SetInt("CurrentPlayer", playerNo);
	}

	public static string ComeFrom(){
		return PlayerPrefs.GetString ("ComeFrom");
	}

	public static void SetComeFrom(string comeFrom){
		PlayerPrefs.SetString ("ComeFrom",comeFrom);
	}

	public static bool IsStoryAvailable(){
		// An unset key reads as an empty string, so the story counts as available unless exactly
		// "false" was stored.
		if (PlayerPrefs.GetString ("IsStoryAvailable") == ("false")) {
			return false;
		} else {
			return true;
		}
	}

	public static void SetStoryAvailabilityTo (string val) {
		PlayerPrefs.SetString ("IsStoryAvailable", val);
	}

	public static void SetLevelUnLockTo(string lockValue, int levelNo){
		PlayerPrefs.SetString ("IsLevel"+levelNo+"Unlock",lockValue);
	}

	public static bool IsLevelUnlock(int levelNo){
		// Level 1 is unlocked regardless of storage; any other level only when the stored string
		// is exactly "true", so an unset key or any other value means locked.
		if (PlayerPrefs.GetString ("IsLevel" + levelNo + "Unlock") == ("true") || levelNo == 1) {
			return true;
		}
		return false;
	}

	public static void SetPlayerUnLockTo(int PlayerNo, string lockValue){
		PlayerPrefs.SetString ("IsPlayer"+PlayerNo+"Unlock",lockValue);
	}

	public static bool IsPlayerUnlock(int playerNo){
		// Same rule as levels: player 1 is unlocked even with nothing stored.
		if (PlayerPrefs.GetString ("IsPlayer" + playerNo + "Unlock") == ("true") || playerNo == 1) {
			return true;
		}
		return false;
	}

	public static int GetBestScore(int levelNo){
		return PlayerPrefs.GetInt ("BestScoreOfLevel"+levelNo);
	}

	public static void SetBestScore(int levelNo,int bestScore){
		PlayerPrefs.SetInt ("BestScoreOfLevel"+levelNo,bestScore);
	}

	public static int GetTotalScore(){
		return PlayerPrefs.GetInt ("TotalScore");
	}

	public static void SetTotalScore(int totalScore){
		PlayerPrefs.SetInt ("TotalScore",totalScore);
	}

	public static int GetLevelStar(int levelNo){
		return PlayerPrefs.GetInt ("Level"+levelNo+"Star");
	}

	public static void SetLevelStar(int levelNo,int noOfStars){
		PlayerPrefs.SetInt ("Level"+levelNo+"Star",noOfStars);
	}
}
