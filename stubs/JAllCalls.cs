// Stand-in for the ad, leaderboard and share services, which are not rebuilt here: each call prints one
// line saying what was asked, and no service is contacted.
using UnityEngine;

public class JAllCalls : MonoBehaviour
{
    public static JAllCalls instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowBanner() => Debug.Log("ads: banner");

    public void HideBanner() => Debug.Log("ads: hide banner");

    public void ShowAdAt(string at, float xval, float yval) => Debug.Log("ads: interstitial at " + at);

    public void ShowLeaderboard() => Debug.Log("leaderboard: shown");

    public void ShowAchievement() => Debug.Log("achievements: shown");

    public void ShowMoreGames() => Debug.Log("more games: shown");

    public void Share() => Debug.Log("share: asked");
}
