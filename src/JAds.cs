/// <summary>
/// Holds ad, store and link settings as public static strings that any code can read or overwrite
/// without an instance; it has no methods and does not check any value.
/// </summary>
public class JAds
{
	
	public static string unityAndroidId	= "YOUR_UNITY_ANDROID_GAME_ID";
	public static string unityIOSId	= "YOUR_UNITY_IOS_GAME_ID";
	
	public static string googleAndroidAppId = "";
	public static string googleAndroidBannerId = "YOUR_ADMOB_ANDROID_BANNER_ID";
	public static string googleAndroidInterestitialId = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";
	/// <summary>
	/// Fields with no initializer, such as this one, start as null rather than an empty string, so
	/// code reading them must handle both.
	/// </summary>
	public static string googleAndroidRewardedVideoId;
	/// <summary>
	/// Ten slots, indexed 0 to 9, each starting as an empty string; an index of 10 or more throws.
	/// </summary>
	public static string[] googleAchievementIDs = new string[]{"","","","","","","","","",""};
	
	public static string googleIOSAppId;
	public static string googleIOSBannerId;
	public static string googleIOSInterestitialId;
	public static string googleIOSRewardedVideoId;
	
	public static string rateUrlIOS;
	
	public static string cloudId = "YOUR_CLOUD_PROJECT_ID";
	public static string googleLeaderBoardAndroidID;
	
	
	public static string youTubeSubUrl = "https://www.youtube.com/channel/YOUR_CHANNEL_ID";
	
	public static string moreGameUrlAndroid = "";
	public static string imagePathUrl = "https://sites.google.com/a/gamestudio.example/studio_lab/allurl-mg/";
	public static string xmlUrl = "http://gamestudio.example/mobilegames/datagames/dartsdartsdarts.xml";




}
