/*
 * Runs one stage of a dart-throwing game. Start reads the stage number stored under the "LevelM2"
 * key, activates the matching entry of levels, and SetTask sets the dart count plus the static
 * bounds, direction flag and tile speed, often starting a coroutine that keeps changing that
 * speed. Update turns each press outside the home button into a new dart handed to the active
 * level and counts darts down, while a press on the home button loads the Menu scene. Once darts
 * are used up, CheckDarts and CheckLevelCompleteByTime choose between the LevelComplete and
 * LevelFail scenes from failCountC.
 */
using UnityEngine;
using System.Collections;

public class GameManagerC : MonoBehaviour
{
    public GUITexture homeGui;

    /// <summary>
    /// SetTask sets boundaryTC and boundaryAC together, with equal size and opposite sign: ±6 for
    /// stages 1 to 16, ±7 for 17 to 22 and ±9 for 23 to 30. Being static, they and the other static
    /// fields here outlive a scene load, and any script can read them through the class name.
    /// </summary>
    public static int boundaryTC;
    public static int boundaryAC;

    /// <summary>
    /// In every stage of SetTask this flag is true exactly when boundaryTC is negative and the
    /// starting speed positive, and the speed coroutine started for that stage keeps the same sign.
    /// A new stage needs the same agreement to match the existing ones.
    /// </summary>
    public static bool negativeValC;
    public static float deltaTimeGame;

    public GUIText currentDartText;
    /// <summary>
    /// Darts left in this stage. SetTask sets it, only CheckTap lowers it and stops at 0, and
    /// currentDartText mirrors it after each change.
    /// </summary>
    int currentDartNo;
    /// <summary>
    /// The initializer runs once, not on each scene load. SetTask overwrites the value for stages 1
    /// to 30, and the ChangeSpeedVal coroutines keep rewriting it while they run.
    /// </summary>
    public static float tileMoverSpeedC = 2f;

    /// <summary>
    /// Indexed directly by the stored stage number, so entry n belongs to stage n. This class never
    /// activates entry 0, because Start raises any stored value below 1 to 1.
    /// </summary>
    public GameObject[] levels;

    /// <summary>
    /// Start resets this to 0. CheckDarts and CheckLevelCompleteByTime treat any nonzero value as a
    /// failed stage.
    /// </summary>
    public static int failCountC;

    /// <summary>
    /// Reference page size that GuiTextureSizer scales textures from.
    /// </summary>
    float buildTexPageWidth = 800f;
    float buildTexPageHeight = 1280f;

    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 when the key is missing, so a first run starts at stage 1. The value
        // must be set before SetTask uses it to index levels.
        if (PlayerPrefs.GetInt("LevelM2") <= 0)
        {
            PlayerPrefs.SetInt("LevelM2", 1);
        }

        // The home button is 128 by 107 on the 800 by 1280 reference page; GuiTextureSizer scales
        // it to the screen.
        GuiTextureSizer(homeGui, 128f, 107f);
        // Integer division: a screen 1920 pixels high gives a font size of 128.
        currentDartText.fontSize = Screen.height / 15;
        SetTask();

        // This runs after SetTask and clears any count left in the static field by an earlier
        // scene.
        failCountC = 0;
        ShowBanner();
        HideGPlus();
    }

    void HideGPlus()
    {
    }

    void ShowBanner()
    {
    }

    void DestroyFullAdAndLoadBannerAd()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Input is ignored while an active object named LoginObj, MoreGameP or ExitPage exists.
        // GameObject.Find searches active objects by name and runs three times every frame.
        if (!GameObject.Find("LoginObj") && !GameObject.Find("MoreGameP") && !GameObject.Find("ExitPage"))
        {
            // CheckTap is skipped while the pointer is inside the home button's screen rect, so a
            // press there does not also throw a dart.
            if (homeGui.GetScreenRect().Contains(Input.mousePosition))
            {
            }
            else
            {
                CheckTap();
            }
            // Called on every unblocked frame, but it acts only on the frame the primary button
            // goes down over the home button.
            ButtonClick();
        }
    }

    void ButtonClick()
    {
        // GetMouseButtonDown is true only on the frame of the press, so holding the button
        // triggers a single load.
        if (homeGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            Application.LoadLevel("Menu");
        }
    }

    void SetTask()
    {
        // If the stored stage has no entry in levels, this line throws before any value is set.
        levels[PlayerPrefs.GetInt("LevelM2")].SetActive(true);

        // A stage number with no case leaves currentDartNo at 0, so CheckTap spawns nothing, and
        // keeps the static bounds, flag and speed from whatever last set them. Example: stage 6
        // starts at speed -2, and ChangeSpeedVal1 then alternates -3.5 and -2 every 2.5 s.
        switch (PlayerPrefs.GetInt("LevelM2"))
        {
            case 1:
                currentDartNo = 10;
                boundaryTC = -6;
                boundaryAC = 6;
                negativeValC = true;
                tileMoverSpeedC = 2f;

                break;
            case 2:
                currentDartNo = 5;

                boundaryTC = -6;
                boundaryAC = 6;
                negativeValC = true;
                tileMoverSpeedC = 2f;
                break;
            case 3:
                currentDartNo = 8;

                boundaryTC = 6;
                boundaryAC = -6;
                tileMoverSpeedC = -2f;

                negativeValC = false;
                break;
            case 4:
                currentDartNo = 8;

                boundaryTC = 6;
                boundaryAC = -6;
                tileMoverSpeedC = -2f;
                negativeValC = false;
                break;
            case 5:
                currentDartNo = 10;

                boundaryTC = 6;
                boundaryAC = -6;
                tileMoverSpeedC = -2f;
                negativeValC = false;
                break;
            case 6:
                currentDartNo = 10;

                boundaryTC = 6;
                boundaryAC = -6;
                tileMoverSpeedC = -2f;
                negativeValC = false;
                StartCoroutine(ChangeSpeedVal1());
                break;
            case 7:
                currentDartNo = 10;

                boundaryTC = -6;
                boundaryAC = 6;
                tileMoverSpeedC = 2f;
                negativeValC = true;
                StartCoroutine(ChangeSpeedVal2());
                break;
            case 8:
                currentDartNo = 10;
                boundaryTC = -6;
                boundaryAC = 6;
                tileMoverSpeedC = 2f;
                negativeValC = true;
                StartCoroutine(ChangeSpeedVal2());
                break;
            case 9:
                currentDartNo = 10;

                boundaryTC = 6;
                boundaryAC = -6;
                tileMoverSpeedC = -2f;
                negativeValC = false;
                StartCoroutine(ChangeSpeedVal1());
                break;
            case 10:
                currentDartNo = 10;

                boundaryTC = -6;
                boundaryAC = 6;
                tileMoverSpeedC = 3f;
                negativeValC = true;
                // Stage 10 starts at 3, the value ChangeSpeedVal3 returns to, so its cycle is
                // steady from the start. Stage 26 starts at 2 instead, so its first 2.5 s run
                // slower than any later interval.
                StartCoroutine(ChangeSpeedVal3());
                break;
            case 11:
                currentDartNo = 10;

                boundaryTC = 6;
                boundaryAC = -6;
                tileMoverSpeedC = -3f;
                negativeValC = false;
                StartCoroutine(ChangeSpeedVal4());
                break;
            case 12:
                currentDartNo = 10;

                boundaryTC = 6;
                boundaryAC = -6;
                tileMoverSpeedC = -3f;
                negativeValC = false;
                StartCoroutine(ChangeSpeedVal4());
                break;
            case 13:
                currentDartNo = 12;

                boundaryTC = 6;
                boundaryAC = -6;
                // Stages 13, 16 and 17 start at -1, the value ChangeSpeedVal5 ends each pass on.
                // Stage 28 starts at -2, the value of the first step, so its first pass holds -2
                // for 5 s.
                tileMoverSpeedC = -1f;

                negativeValC = false;
                StartCoroutine(ChangeSpeedVal5());
                break;
            case 14:
                currentDartNo = 12;

                boundaryTC = -6;
                boundaryAC = 6;
                tileMoverSpeedC = 1f;
                negativeValC = true;

                StartCoroutine(ChangeSpeedVal6());
                break;
            case 15:
                currentDartNo = 13;

                boundaryTC = -6;
                boundaryAC = 6;
                tileMoverSpeedC = 1f;
                negativeValC = true;
                StartCoroutine(ChangeSpeedVal6());
                break;
            case 16:
                currentDartNo = 13;

                boundaryTC = 6;
                boundaryAC = -6;
                tileMoverSpeedC = -1f;
                negativeValC = false;
                StartCoroutine(ChangeSpeedVal5());
                break;
            case 17:
                currentDartNo = 15;

                boundaryTC = 7;
                boundaryAC = -7;
                tileMoverSpeedC = -1f;
                negativeValC = false;
                StartCoroutine(ChangeSpeedVal5());
                break;
            case 18:
                currentDartNo = 15;

                boundaryTC = -7;
                boundaryAC = 7;
                tileMoverSpeedC = 1f;
                negativeValC = true;
                StartCoroutine(ChangeSpeedVal6());
                break;
            case 19:
                currentDartNo = 15;

                boundaryTC = -7;
                boundaryAC = 7;
                tileMoverSpeedC = 2f;
                negativeValC = true;
                StartCoroutine(ChangeSpeedVal7());
                break;
            case 20:
                currentDartNo = 15;

                boundaryTC = 7;
                boundaryAC = -7;
                tileMoverSpeedC = -2f;
                negativeValC = false;
                StartCoroutine(ChangeSpeedVal8());
                break;
            case 21:
                currentDartNo = 16;

                boundaryTC = 7;
                boundaryAC = -7;
                tileMoverSpeedC = -2f;
                negativeValC = false;
                StartCoroutine(ChangeSpeedVal8());
                break;

            case 22:
                currentDartNo = 16;

                boundaryTC = -7;
                boundaryAC = 7;
                tileMoverSpeedC = 2f;
                negativeValC = true;
                StartCoroutine(ChangeSpeedVal7());
                break;
            case 23:
                currentDartNo = 20;

                boundaryTC = -9;
                boundaryAC = 9;
                tileMoverSpeedC = 2f;
                negativeValC = true;
                StartCoroutine(ChangeSpeedVal7());
                break;
            case 24:
                currentDartNo = 20;

                boundaryTC = 9;
                boundaryAC = -9;
                tileMoverSpeedC = -2f;
                negativeValC = false;
                StartCoroutine(ChangeSpeedVal1());
                break;
            case 25:
                currentDartNo = 20;

                boundaryTC = -9;
                boundaryAC = 9;
                tileMoverSpeedC = 2f;
                negativeValC = true;
                StartCoroutine(ChangeSpeedVal2());
                break;
            case 26:
                currentDartNo = 20;

                boundaryTC = -9;
                boundaryAC = 9;
                tileMoverSpeedC = 2f;
                negativeValC = true;
                StartCoroutine(ChangeSpeedVal3());
                break;
            case 27:
                currentDartNo = 20;

                boundaryTC = 9;
                boundaryAC = -9;
                tileMoverSpeedC = -2f;
                negativeValC = false;
                StartCoroutine(ChangeSpeedVal4());
                break;
            case 28:
                currentDartNo = 20;

                boundaryTC = 9;
                boundaryAC = -9;
                tileMoverSpeedC = -2f;
                negativeValC = false;
                StartCoroutine(ChangeSpeedVal5());
                break;
            case 29:
                currentDartNo = 20;

                boundaryTC = -9;
                boundaryAC = 9;
                tileMoverSpeedC = 2f;
                negativeValC = true;
                StartCoroutine(ChangeSpeedVal6());
                break;
            case 30:
                currentDartNo = 20;

                boundaryTC = -9;
                boundaryAC = 9;
                tileMoverSpeedC = 2f;
                negativeValC = true;
                StartCoroutine(ChangeSpeedVal7());
                break;

        }
        // Shows the starting dart count; the concatenation turns the int into text.
        currentDartText.text = "" + currentDartNo;
    }

    /// <summary>
    /// Each ChangeSpeedVal coroutine waits in scaled game time, sets the next speed, and at the end
    /// starts a fresh copy of itself instead of looping. The cycle repeats until the object is
    /// destroyed or deactivated, as on a scene load. This one holds the start speed for 2.5 s, then
    /// -3.5 for 2.5 s, then -2, so one pass takes 5 s.
    /// </summary>
    IEnumerator ChangeSpeedVal1()
    {
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = -3.5f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = -2f;
        StartCoroutine(ChangeSpeedVal1());
    }

    /// <summary>
    /// Positive mirror of ChangeSpeedVal1: 4, then 2, each held 2.5 s. Stages 7, 8 and 25 start at
    /// 2.
    /// </summary>
    IEnumerator ChangeSpeedVal2()
    {
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = 4f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = 2f;
        StartCoroutine(ChangeSpeedVal2());
    }

    /// <summary>
    /// Alternates 4 and 3 every 2.5 s.
    /// </summary>
    IEnumerator ChangeSpeedVal3()
    {
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = 4f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = 3f;
        StartCoroutine(ChangeSpeedVal3());
    }

    /// <summary>
    /// Alternates -4 and -3 every 2.5 s. Stages 11 and 12 start at -3; stage 27 starts at -2 and
    /// keeps it only until the first switch to -4.
    /// </summary>
    IEnumerator ChangeSpeedVal4()
    {

        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = -4f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = -3f;
        StartCoroutine(ChangeSpeedVal4());
    }

    /// <summary>
    /// Three steps of 2.5 s each, 7.5 s a pass: -2, then -4, then -1.
    /// </summary>
    IEnumerator ChangeSpeedVal5()
    {

        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = -2f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = -4f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = -1f;
        StartCoroutine(ChangeSpeedVal5());
    }

    /// <summary>
    /// Positive mirror of ChangeSpeedVal5 (2, 4, 1). Stages 14, 15 and 18 start at 1. Stage 29
    /// starts at 2, the first step's value, so it holds 2 for the first 5 s.
    /// </summary>
    IEnumerator ChangeSpeedVal6()
    {

        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = 2f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = 4f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = 1f;
        StartCoroutine(ChangeSpeedVal6());
    }

    /// <summary>
    /// Four 2.5 s steps, 10 s a pass, climbing 2, 3, 4 and dropping to 1. Stages 19, 22, 23 and 30
    /// start at 2, so the first pass holds 2 for 5 s and later passes begin from 1.
    /// </summary>
    IEnumerator ChangeSpeedVal7()
    {
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = 2f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = 3f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = 4f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = 1f;
        StartCoroutine(ChangeSpeedVal7());
    }

    /// <summary>
    /// Negative mirror of ChangeSpeedVal7 (-2, -3, -4, -1), used by stages 20 and 21, which start
    /// at -2.
    /// </summary>
    IEnumerator ChangeSpeedVal8()
    {

        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = -2f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = -3f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = -4f;
        yield return new WaitForSeconds(2.5f);
        tileMoverSpeedC = -1f;
        StartCoroutine(ChangeSpeedVal8());
    }

    /// <summary>
    /// Nothing is scheduled unless darts are gone and failCountC is still 0. The scheduled check
    /// reads failCountC again after 1 s, so a failure counted during that second still leads to
    /// LevelFail.
    /// </summary>
    void CheckDarts()
    {
        if (currentDartNo <= 0 && failCountC == 0)
        {
            // Invoke looks the method up by name, so renaming CheckLevelCompleteByTime without
            // changing this string breaks the call with no compile error.
            Invoke("CheckLevelCompleteByTime", 1f);
        }
    }

    void CheckLevelCompleteByTime()
    {
        if (failCountC == 0)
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
        // Application.LoadLevel resolves scene names at run time, so the scene must be included in
        // the build settings.
        Application.LoadLevel("LevelComplete");
    }

    void LevelFailByTime()
    {
        // Uses the same name-based Invoke as CheckDarts, with a 0.5 s delay before LevelFail.
        Invoke("LevelFail", 0.5f);
    }

    void LevelFail()
    {
        Application.LoadLevel("LevelFail");
    }

    void CheckTap()
    {
        // Presses are ignored once the count reaches 0, so the count cannot go negative.
        if (Input.GetMouseButtonDown(0) && currentDartNo != 0)
        {
            // The new dart is stored on the active level's LevelHandler before ChangeDartC is
            // sent, so a ChangeDartC handler on that object already sees it. Resources.Load needs
            // a DartC asset under a Resources folder.
            levels[PlayerPrefs.GetInt("LevelM2")].GetComponent<LevelHandler>().dart = Instantiate(Resources.Load("DartC")) as GameObject;
            // SendMessage calls ChangeDartC on every component of the level object that defines
            // it. By default Unity reports an error when no component receives it.
            levels[PlayerPrefs.GetInt("LevelM2")].SendMessage("ChangeDartC");

            currentDartNo--;
            currentDartText.text = "" + currentDartNo;
        }
    }

    void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight)
    {
        // The origin stays at 0,0 and each axis is scaled from the reference page. Example: 128 by
        // 107 on a 1080 by 1920 screen gives 1080 × 0.16 = 172.8 wide and 1920 × 0.0836 = 160.5
        // high.
        guiTexture.pixelInset = new Rect(0f, 0f, (Screen.width * (textureWidth / buildTexPageWidth)), (Screen.height * (textureHeight / buildTexPageHeight)));
    }
}
