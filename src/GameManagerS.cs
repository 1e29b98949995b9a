/*
 * Runs one stage of a dart mode. Start reads the stage number stored under "LevelM3", activates
 * that entry of levels, and SetTask picks the dart count and a static tile speed; from stage 6 on,
 * it also starts a coroutine that keeps changing the speed. Update spawns a DartS object for each
 * press outside the home button and counts darts down, while a press on the home button loads
 * Menu. Once darts are used up, CheckDarts and CheckLevelCompleteByTime choose LevelComplete or
 * LevelFail from failCountS.
 */
using UnityEngine;
using System.Collections;

public class GameManagerS : MonoBehaviour
{
    public GUITexture homeGui;

    public static int boundaryTS;
    public static int boundaryAS;

    public static bool negativeValS;
    public static float deltaTimeGame;

    public GUIText currentDartText;
    /// <summary>
    /// Darts left in this stage. SetTask sets it, and only CheckTap lowers it, stopping at 0.
    /// </summary>
    int currentDartNo;
    /// <summary>
    /// Static, so the value outlives scene loads and any script can read it through the class name.
    /// The initializer runs once; SetTask overwrites the value for stages 1 to 41, and
    /// ChangeSpeedVal8, 9 and 10 change its sign within a single pass.
    /// </summary>
    public static float tileMoverSpeedS = 12f;

    /// <summary>
    /// Entry n is activated for stage n. This class never uses entry 0, because Start raises any
    /// stored value below 1 to 1.
    /// </summary>
    public GameObject[] levels;

    /// <summary>
    /// Start resets this to 0. Any nonzero value stops CheckDarts from scheduling a check and makes
    /// CheckLevelCompleteByTime choose LevelFail.
    /// </summary>
    public static int failCountS;

    float buildTexPageWidth = 800f;
    float buildTexPageHeight = 1280f;

    // Use this for initialization
    void Start()
    {
        // A missing key reads as 0, so a first run starts at stage 1. This must happen before
        // SetTask indexes levels.
        if (PlayerPrefs.GetInt("LevelM3") <= 0)
        {
            PlayerPrefs.SetInt("LevelM3", 1);
        }

        // Scaled from the 800 by 1280 reference page; see GuiTextureSizer.
        GuiTextureSizer(homeGui, 128f, 107f);
        // Integer division: a screen 1280 pixels high gives 1280 / 15 = 85.33, truncated to a font
        // size of 85.
        currentDartText.fontSize = Screen.height / 15;
        SetTask();

        // This runs after SetTask and clears any count left in the static field by an earlier
        // scene.
        failCountS = 0;
        ShowBanner();
        HideGPlus();
    }

    void HideGPlus()
    {
    }

    void ShowBanner()
    {
        // The banner call is made only when JAllCalls.instance tests true, so the stage still runs
        // without that object.
        if (JAllCalls.instance)
            JAllCalls.instance.ShowBanner();
    }

    void DestroyFullAdAndLoadBannerAd()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Input is blocked while an active object named LoginObj, MoreGameP or ExitPage exists.
        // These Find calls run every frame.
        if (!GameObject.Find("LoginObj") && !GameObject.Find("MoreGameP") && !GameObject.Find("ExitPage"))
        {
            // CheckTap is skipped over the home button, so a press there does not also spawn a
            // dart.
            if (homeGui.GetScreenRect().Contains(Input.mousePosition))
            {
            }
            else
            {
                CheckTap();
            }
            ButtonClick();
        }
    }

    void ButtonClick()
    {
        // True only on the frame of the press, so a held button triggers one load.
        if (homeGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            Application.LoadLevel("Menu");
        }
    }

    void SetTask()
    {
        // Throws before any value is set if the stored stage is past the end of levels.
        levels[PlayerPrefs.GetInt("LevelM3")].SetActive(true);

        // Stages 1 to 5 keep a fixed speed. A stage with no case leaves currentDartNo at 0, so no
        // dart can be thrown, and leaves tileMoverSpeedS at its last value.
        switch (PlayerPrefs.GetInt("LevelM3"))
        {
            case 1:
                currentDartNo = 3;
                tileMoverSpeedS = 12f;
                break;
            case 2:
                currentDartNo = 5;
                tileMoverSpeedS = 18f;
                break;
            case 3:
                currentDartNo = 8;
                tileMoverSpeedS = -18f;
                break;
            case 4:
                currentDartNo = 8;
                tileMoverSpeedS = -22f;
                break;
            case 5:
                currentDartNo = 10;

                tileMoverSpeedS = -22f;
                break;
            case 6:
                currentDartNo = 15;

                tileMoverSpeedS = -18f;

                // Stage 6 starts at -18, a value ChangeSpeedVal1 never sets, so -18 lasts only the
                // first 1.2 s before the -15/-12 alternation begins.
                StartCoroutine(ChangeSpeedVal1());
                break;
            case 7:
                currentDartNo = 15;

                tileMoverSpeedS = 12f;
                StartCoroutine(ChangeSpeedVal2());
                break;
            case 8:
                currentDartNo = 15;

                tileMoverSpeedS = 12f;
                StartCoroutine(ChangeSpeedVal2());
                break;
            case 9:
                currentDartNo = 15;

                tileMoverSpeedS = -15f;
                StartCoroutine(ChangeSpeedVal1());
                break;
            case 10:
                currentDartNo = 16;

                tileMoverSpeedS = 14f;
                StartCoroutine(ChangeSpeedVal3());
                break;
            case 11:
                currentDartNo = 16;

                tileMoverSpeedS = -14f;
                StartCoroutine(ChangeSpeedVal4());
                break;
            case 12:
                currentDartNo = 16;

                tileMoverSpeedS = -14f;
                StartCoroutine(ChangeSpeedVal4());
                break;
            case 13:
                currentDartNo = 16;

                tileMoverSpeedS = -10f;

                StartCoroutine(ChangeSpeedVal5());
                break;
            case 14:
                currentDartNo = 16;

                tileMoverSpeedS = 10f;

                StartCoroutine(ChangeSpeedVal6());
                break;
            case 15:
                currentDartNo = 18;

                tileMoverSpeedS = 10f;
                StartCoroutine(ChangeSpeedVal6());
                break;
            case 16:
                currentDartNo = 18;

                tileMoverSpeedS = -10f;
                StartCoroutine(ChangeSpeedVal5());
                break;
            case 17:
                currentDartNo = 18;

                tileMoverSpeedS = -12f;
                StartCoroutine(ChangeSpeedVal5());
                break;
            case 18:
                currentDartNo = 18;

                tileMoverSpeedS = 10f;
                StartCoroutine(ChangeSpeedVal6());
                break;
            case 19:
                currentDartNo = 18;

                tileMoverSpeedS = 12f;
                negativeValS = true;
                StartCoroutine(ChangeSpeedVal7());
                break;
            case 20:
                currentDartNo = 18;

                tileMoverSpeedS = -12f;
                StartCoroutine(ChangeSpeedVal8());
                break;
            case 21:
                currentDartNo = 18;

                tileMoverSpeedS = -12f;
                StartCoroutine(ChangeSpeedVal8());
                break;

            case 22:
                currentDartNo = 18;

                tileMoverSpeedS = 12f;
                StartCoroutine(ChangeSpeedVal7());
                break;
            case 23:
                currentDartNo = 18;

                tileMoverSpeedS = 12f;
                StartCoroutine(ChangeSpeedVal7());
                break;
            case 24:
                currentDartNo = 18;

                boundaryTS = 9;
                boundaryAS = -9;
                tileMoverSpeedS = -12f;
                StartCoroutine(ChangeSpeedVal1());
                break;
            case 25:
                currentDartNo = 18;

                tileMoverSpeedS = 12f;
                StartCoroutine(ChangeSpeedVal2());
                break;
            case 26:
                currentDartNo = 18;

                tileMoverSpeedS = 12f;
                StartCoroutine(ChangeSpeedVal3());
                break;
            case 27:
                currentDartNo = 18;

                tileMoverSpeedS = -12f;
                StartCoroutine(ChangeSpeedVal4());
                break;
            case 28:
                currentDartNo = 18;

                tileMoverSpeedS = -12f;
                StartCoroutine(ChangeSpeedVal5());
                break;
            case 29:
                currentDartNo = 18;

                tileMoverSpeedS = 12f;
                StartCoroutine(ChangeSpeedVal6());
                break;
            case 30:
                currentDartNo = 18;

                tileMoverSpeedS = 12f;
                StartCoroutine(ChangeSpeedVal7());
                break;
            case 31:
                currentDartNo = 22;

                tileMoverSpeedS = 12f;
                // Stage 31 starts at +12, but ChangeSpeedVal8 opens with -12, so the speed
                // reverses after 1.5 s. Stages 20, 21, 32 and 33 start at -12 and do not reverse
                // there.
                StartCoroutine(ChangeSpeedVal8());
                break;
            case 32:
                currentDartNo = 18;

                tileMoverSpeedS = -12f;
                StartCoroutine(ChangeSpeedVal8());
                break;
            case 33:
                currentDartNo = 22;
                tileMoverSpeedS = -12f;
                StartCoroutine(ChangeSpeedVal8());
                break;
            case 34:
                currentDartNo = 22;

                tileMoverSpeedS = 16f;
                // No coroutine sets 16, so stage 34 keeps it only until ChangeSpeedVal9's first
                // step at 2.5 s.
                StartCoroutine(ChangeSpeedVal9());
                break;
            case 35:
                currentDartNo = 22;

                tileMoverSpeedS = -12f;
                StartCoroutine(ChangeSpeedVal9());
                break;
            case 36:
                currentDartNo = 22;

                tileMoverSpeedS = 14f;
                // Stages 36, 38 and 40 start at 14, 18 and 14, but ChangeSpeedVal10 ends each pass
                // on 15. From the second pass on, the opening 2.5 s run at 15.
                StartCoroutine(ChangeSpeedVal10());
                break;
            case 37:
                currentDartNo = 22;

                tileMoverSpeedS = -14f;
                StartCoroutine(ChangeSpeedVal9());
                break;
            case 38:
                currentDartNo = 22;

                tileMoverSpeedS = 18f;
                StartCoroutine(ChangeSpeedVal10());
                break;
            case 39:
                currentDartNo = 22;

                tileMoverSpeedS = -14f;
                StartCoroutine(ChangeSpeedVal9());
                break;
            case 40:
                currentDartNo = 22;

                tileMoverSpeedS = 14f;
                StartCoroutine(ChangeSpeedVal10());
                break;
            case 41:
                currentDartNo = 22;

                tileMoverSpeedS = -14f;
                StartCoroutine(ChangeSpeedVal9());
                break;
        }
        // Shows the starting dart count.
        currentDartText.text = "" + currentDartNo;
    }

    /// <summary>
    /// Every ChangeSpeedVal coroutine here waits in scaled time, sets the next speed, and at the
    /// end starts a new copy of itself. The cycle runs until the object is destroyed or
    /// deactivated. This one alternates -15 and -12 every 1.2 s, 2.4 s a pass; stage 9 starts at
    /// -15 and stage 24 at -12.
    /// </summary>
    IEnumerator ChangeSpeedVal1()
    {
        yield return new WaitForSeconds(1.2f);
        tileMoverSpeedS = -15f;
        yield return new WaitForSeconds(1.2f);
        tileMoverSpeedS = -12f;
        StartCoroutine(ChangeSpeedVal1());
    }

    /// <summary>
    /// Alternates 18 and 12, 1.2 s each. Stages 7, 8 and 25 start at 12.
    /// </summary>
    IEnumerator ChangeSpeedVal2()
    {
        yield return new WaitForSeconds(1.2f);
        tileMoverSpeedS = 18f;
        yield return new WaitForSeconds(1.2f);
        tileMoverSpeedS = 12f;
        StartCoroutine(ChangeSpeedVal2());
    }

    /// <summary>
    /// Uneven steps: 1.2 s, then 18; 1.5 s, then 14; 2.7 s a pass. Stage 10 starts at 14. Stage 26
    /// starts at 12 and keeps it only for the first 1.2 s.
    /// </summary>
    IEnumerator ChangeSpeedVal3()
    {
        yield return new WaitForSeconds(1.2f);
        tileMoverSpeedS = 18f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = 14f;
        StartCoroutine(ChangeSpeedVal3());
    }

    /// <summary>
    /// Alternates -18 and -14 every 1.5 s. Stages 11 and 12 start at -14; stage 27 starts at -12.
    /// </summary>
    IEnumerator ChangeSpeedVal4()
    {

        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = -18f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = -14f;
        StartCoroutine(ChangeSpeedVal4());
    }

    /// <summary>
    /// A pass of 4.2 s in steps of 1.2, 1.5 and 1.5 s. Stages 13 and 16 start at -10, so they cycle
    /// -10, -12, -18. Stages 17 and 28 start at -12, which the first step sets again, so -12 holds
    /// for 2.7 s.
    /// </summary>
    IEnumerator ChangeSpeedVal5()
    {
        yield return new WaitForSeconds(1.2f);
        tileMoverSpeedS = -12f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = -18f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = -10f;
        StartCoroutine(ChangeSpeedVal5());
    }

    /// <summary>
    /// A pass of 5.5 s that holds 18 for 2.5 s. Stages 14, 15 and 18 start at 10, the end value;
    /// stage 29 starts at 12.
    /// </summary>
    IEnumerator ChangeSpeedVal6()
    {
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = 12f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = 18f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedS = 10f;
        StartCoroutine(ChangeSpeedVal6());
    }

    /// <summary>
    /// Four 1.5 s steps, 6 s a pass: 12, 14, 18, 10. Stages 19, 22, 23 and 30 start at 12, so their
    /// first 3 s run at 12.
    /// </summary>
    IEnumerator ChangeSpeedVal7()
    {
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = 12f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = 14f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = 18f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = 10f;
        StartCoroutine(ChangeSpeedVal7());
    }

    /// <summary>
    /// A pass of 13.5 s that crosses from negative speeds to positive and back. It ends on -12, and
    /// the next pass sets -12 again after 1.5 s, so -12 holds for 4 s across the wrap: 1.5 s plus
    /// the 2.5 s wait that follows.
    /// </summary>
    IEnumerator ChangeSpeedVal8()
    {
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = -12f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedS = -14f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = -18f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = -10f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedS = 10f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = 12f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedS = -12f;
        StartCoroutine(ChangeSpeedVal8());
    }

    /// <summary>
    /// Changes sign on almost every step, over 12.5 s, and ends on -15. That is not the starting
    /// value for stage 34 (16) or stages 35, 37, 39, 41 (-14 or -12), so the first pass differs
    /// from the rest.
    /// </summary>
    IEnumerator ChangeSpeedVal9()
    {
        // The -15 left by the previous pass holds through this opening 2.5 s wait.
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedS = 12f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = -14f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = 18f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = -10f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedS = 10f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = -12f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = -15f;
        StartCoroutine(ChangeSpeedVal9());
    }

    /// <summary>
    /// A pass of 13.5 s (2.5, 2.5, 1.5, 1.5, 1.5, 1.5 and 2.5 s) with a sign change at most steps,
    /// ending on 15.
    /// </summary>
    IEnumerator ChangeSpeedVal10()
    {
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedS = -15f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedS = -18f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = 18f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = -10f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = 15f;
        yield return new WaitForSeconds(1.5f);
        tileMoverSpeedS = -12f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedS = 15f;
        StartCoroutine(ChangeSpeedVal10());
    }

    /// <summary>
    /// The result check is scheduled only when darts are gone and failCountS is still 0. It reads
    /// failCountS again after 1 s, so a failure counted during that second still leads to
    /// LevelFail.
    /// </summary>
    void CheckDarts()
    {
        if (currentDartNo <= 0 && failCountS == 0)
        {
            // This is a name-based Invoke, so renaming the target method causes no compile error
            // here.
            Invoke("CheckLevelCompleteByTime", 1f);
        }
    }

    void CheckLevelCompleteByTime()
    {
        if (failCountS == 0)
        {
            Debug.Log("Level Complete");
            LevelComplete();
        }
        else
        {
            LevelFail();
            Debug.Log("LevelFail");
        }
    }

    void LevelComplete()
    {
        Application.LoadLevel("LevelComplete");
    }

    void LevelFailByTime()
    {
        // Loads LevelFail after 0.5 s through the same name-based Invoke.
        Invoke("LevelFail", 0.5f);
    }

    void LevelFail()
    {
        Application.LoadLevel("LevelFail");
    }

    void CheckTap()
    {
        // Ignored at 0 darts, so the count cannot go negative.
        if (Input.GetMouseButtonDown(0) && currentDartNo != 0)
        {
            // Spawns the DartS asset from a Resources folder and keeps no reference to the new
            // object.
            Instantiate(Resources.Load("DartS"));
            currentDartNo--;
            currentDartText.text = "" + currentDartNo;
        }
    }

    void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight)
    {
        // Each axis is scaled from the reference page: a 128 by 107 texture on a 720 by 1280
        // screen becomes 720 × 0.16 = 115.2 by 107 pixels.
        guiTexture.pixelInset = new Rect(0f, 0f, (Screen.width * (textureWidth / buildTexPageWidth)), (Screen.height * (textureHeight / buildTexPageHeight)));
    }
}
