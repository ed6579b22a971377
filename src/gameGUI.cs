/// <summary>
/// Draws the in-level HUD and the end-of-level dialogs, and keeps the level's countdown, score
/// check and pause state. Its state lives in static flags: kill, levelcomplet, timeOver and
/// ispaused select the dialog, and stopescene and RadarSystem.showmap are set alongside them. Each
/// OnGUI pass runs showgui first, which picks a dialog from those flags, then updates the countdown
/// and, while show is set, draws the pause button, health bar and score. Update handles
/// Escape-to-pause and shows an interstitial once a mission is marked passed or failed. Layout is
/// written against an 800x480 reference and scaled through GetWidth and GetHeight.
/// </summary>
[System.Serializable]
public class gameGUI : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Health value used for the bar's fill. Start sets it to 100, and healthbar overwrites it with
    /// PlayerProperties.playerHealth whenever that value is not exactly 1000.
    /// </summary>
    public float currentHealth;
    private int btnHealthWidth;
    private int btnHealthHeight;
    private int btnHealthY;
    private int btnHealthX;
    /// <summary>
    /// Screen size is captured once in Awake and only read in Start, where it sizes the health bar.
    /// Resizing the screen later does not change the bar.
    /// </summary>
    private float SW;
    private float SH;
    private UnityEngine.Texture clockBG;
    private UnityEngine.Texture clockFG;
    public UnityEngine.GUIStyle labels;
    /// <summary>
    /// Holds seconds since level load plus one, refreshed by showgui only while no end state or
    /// pause is active. It therefore stays frozen during pauses and dialogs.
    /// </summary>
    private double startTime;
    /// <summary>
    /// Whole seconds left, computed as timeDuration minus startTime and truncated to an int.
    /// </summary>
    private int Etimer;
    private double timer;
    private int w;
    private int h;
    /// <summary>
    /// Level time in whole seconds at the moment of pausing. On resume it is used to push
    /// timeDuration forward.
    /// </summary>
    private int pauseTime;
    private UnityEngine.Texture2D levelfailedtxture;
    private UnityEngine.Texture2D TitleTexture;
    private UnityEngine.Texture2D LevelPausedTexture;
    public UnityEngine.GUIStyle RestartButtonStyle;
    public UnityEngine.GUIStyle LevelsButtonStyle;
    public UnityEngine.GUIStyle NextButtonStyle;
    public UnityEngine.GUIStyle ResumeButtonStyle;
    public UnityEngine.GUIStyle PausedButtonStyle;
    /// <summary>
    /// The dialogs share this group rect, which is the whole 800x480 reference area mapped to the
    /// screen.
    /// </summary>
    private UnityEngine.Rect GroupRect;
    private UnityEngine.Rect pauseRect;
    /// <summary>
    /// These flags are static, so they survive scene reloads. Start must reset them, or a reloaded
    /// level would open straight into the previous dialog.
    /// </summary>
    [System.NonSerialized]
    public static int currentscore;
    [System.NonSerialized]
    public static int currentTankscore;
    [System.NonSerialized]
    public static bool kill;
    [System.NonSerialized]
    public static bool stopescene;
    [System.NonSerialized]
    public static bool levelcomplet;
    /// <summary>
    /// Both targets must be reached before the level completes. Unity may replace these constructor
    /// defaults with inspector values.
    /// </summary>
    public int Tanktargetscore;
    public int targetscore;
    [System.NonSerialized]
    public static bool timeOver;
    public bool show;
    [System.NonSerialized]
    public static bool ispaused;
    /// <summary>
    /// Level length in seconds. Resuming from pause adds the paused time to it.
    /// </summary>
    public double timeDuration;
    private float time1;
    private bool ishyzpAds;
    private bool isleadAds;
    private bool isDeathAds;
    public UnityEngine.AudioClip onbuttonclick;
    public bool missionPassed;
    public bool missioFailed;
    /// <summary>
    /// is_invoked lets each dialog schedule showbutton only once, even though OnGUI runs many times
    /// per frame. show_button then controls when that dialog's buttons are drawn.
    /// </summary>
    public bool is_invoked;
    public bool show_button;
    [System.NonSerialized]
    public static bool menuPressed;
    public gameGUI()
    {
        Tanktargetscore = 1;
        targetscore = 5;
        show = true;
        timeDuration = 160;
        ishyzpAds = true;
        isleadAds = true;
        isDeathAds = true;
    }
    public virtual   void Awake()
    {
        // SH is read in Start, so it must be set before Start runs.
        SW = UnityEngine.Screen.width;
        SH = UnityEngine.Screen.height;
        startTime = UnityEngine.Time.time;
    }
    public virtual   void Start()
    {
        // MenuAd is 1 while a level is playing. Only the pause menu's Main Menu button sets it to
        // 0.
        UnityEngine.PlayerPrefs.SetInt("MenuAd",1);
        menuPressed = false;
        missioFailed = missionPassed = false;
        // Time.timeScale is global and persists across scene loads. Dialogs and pause leave it at
        // 0, so a reloaded or next level has to restore it here.
        UnityEngine.Time.timeScale = 1;
        is_invoked = true;
        show_button = false;
        UnityEngine.Handheld.StopActivityIndicator();
        UnityEngine.Time.timeScale = 1;
        timeOver = false;
        levelcomplet = false;
        stopescene = false;
        RadarSystem.showmap = false;
        kill = false;
        show = true;
        ispaused = false;
        currentscore = 0;
        currentTankscore = 0;
        currentHealth = 100;
        // All four health-bar measures scale with screen height. For example, with SH = 480 the
        // width is (int)159.36 = 159, the height is 20, Y is 9 and X is 48.
        btnHealthWidth = (int)(SH*.332f);
        btnHealthHeight = (int)(SH*.043f);
        btnHealthY = (int)(SH*.02f);
        btnHealthX = (int)(SH*.1f);
        clockBG = (UnityEngine.Texture)UnityEngine.Resources.Load("clockBG");
        clockFG = (UnityEngine.Texture)UnityEngine.Resources.Load("clockFG");
        labels.normal.textColor = UnityEngine.Color.white;
        // The font size is treated as a width on the 800-pixel reference, so a 1600-wide screen
        // gives 40.
        labels.fontSize = GetWidth(20f);
        labels.font = UnityEngine.Resources.Load("28 Days Later_0") as UnityEngine.Font;
        labels.fontStyle = UnityEngine.FontStyle.Bold;
        // Loads the dialog frame textures and button skins from Resources. The off texture is used
        // for normal, and the on texture for hover and active.
        GroupRect = new UnityEngine.Rect(0f,0f,GetWidth(800f),GetHeight(480f));
        pauseRect = new UnityEngine.Rect(GetWidth(3f),GetHeight(5f),GetWidth(30f),GetHeight(30f));
        levelfailedtxture = UnityEngine.Resources.Load("failed-frame") as UnityEngine.Texture2D;
        TitleTexture = UnityEngine.Resources.Load("level-cmplted-frame") as UnityEngine.Texture2D;
        LevelPausedTexture = UnityEngine.Resources.Load("pause-menu-frame") as UnityEngine.Texture2D;
        RestartButtonStyle.normal.background = UnityEngine.Resources.Load("restart-btn-off") as UnityEngine.Texture2D;
        RestartButtonStyle.hover.background = UnityEngine.Resources.Load("restart-btn-on") as UnityEngine.Texture2D;
        RestartButtonStyle.active.background = UnityEngine.Resources.Load("restart-btn-on") as UnityEngine.Texture2D;
        LevelsButtonStyle.normal.background = UnityEngine.Resources.Load("main-menu-btn-off") as UnityEngine.Texture2D;
        LevelsButtonStyle.hover.background = UnityEngine.Resources.Load("main-menu-btn-on") as UnityEngine.Texture2D;
        LevelsButtonStyle.active.background = UnityEngine.Resources.Load("main-menu-btn-on") as UnityEngine.Texture2D;
        NextButtonStyle.normal.background = UnityEngine.Resources.Load("next-btn-off") as UnityEngine.Texture2D;
        NextButtonStyle.hover.background = UnityEngine.Resources.Load("next-btn-on") as UnityEngine.Texture2D;
        NextButtonStyle.active.background = UnityEngine.Resources.Load("next-btn-on") as UnityEngine.Texture2D;
        ResumeButtonStyle.normal.background = UnityEngine.Resources.Load("resume-btn-off") as UnityEngine.Texture2D;
        ResumeButtonStyle.hover.background = UnityEngine.Resources.Load("resume-btn-on") as UnityEngine.Texture2D;
        ResumeButtonStyle.active.background = UnityEngine.Resources.Load("resume-btn-on") as UnityEngine.Texture2D;
        PausedButtonStyle.normal.background = UnityEngine.Resources.Load("pause") as UnityEngine.Texture2D;
        PausedButtonStyle.hover.background = UnityEngine.Resources.Load("pause") as UnityEngine.Texture2D;
        PausedButtonStyle.active.background = UnityEngine.Resources.Load("pause") as UnityEngine.Texture2D;
    }
    public virtual   void Update()
    {
        // missionPassed and missioFailed are set by ShowDialog while a result dialog is drawn.
        // From then on, every frame shows the interstitial if one is loaded.
        if (missioFailed||missionPassed)
        {
            UnityEngine.Debug.Log("passed ya failed");
            if (MoodyGoogleAdmobScript.interstitialGP.IsLoaded())
                MoodyGoogleAdmobScript.interstitialGP.Show();
        }
        UnityEngine.Debug.Log("Time Now: " + UnityEngine.Time.timeScale);
        // w and h position the score box in showhud.
        w = UnityEngine.Screen.width;
        h = UnityEngine.Screen.height;
        timer = startTime;
        // Pause
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape) && !levelcomplet && !kill && !timeOver)
        {
            // Escape only pauses when no end state is active. Time stops, and the next showgui
            // pass switches to the Paused dialog because ispaused is now true.
            UnityEngine.Debug.Log("Is Paused : " + ispaused);
            ispaused = true;
            pauseTime = (int)UnityEngine.Time.timeSinceLevelLoad;
            UnityEngine.Debug.Log("Is Paused now : " + ispaused);
            stopescene = true;
            RadarSystem.showmap = true;
            UnityEngine.Time.timeScale = 0;
        }
    }
    public virtual   void OnGUI()
    {
        showgui();
        // Example: with timeDuration 160 and startTime 101 (100 s into the level), Etimer is 59.
        // It reaches 0 at about 159 s, which sets timeOver.
        Etimer = (int)(timeDuration - startTime);
        if (Etimer <= 0)
            timeOver = true;
        if (show)
            showhud();
    }
    public virtual   void showhud()
    {
        // The pause button does the same thing as Escape, but can be pressed even after an end
        // state. In that case showgui's branches all need ispaused false, so no dialog matches.
        if (UnityEngine.GUI.Button(pauseRect,string.Empty,PausedButtonStyle))
        {
            UnityEngine.Time.timeScale = 0;
            ispaused = true;
            gameObject.GetComponent<UnityEngine.AudioSource>().PlayOneShot(onbuttonclick);
            timer = startTime;
            pauseTime = (int)UnityEngine.Time.timeSinceLevelLoad;
            stopescene = true;
            RadarSystem.showmap = true;
        }
        // Drawing the health bar may also set kill, which ends the level on the next showgui pass.
        healthbar();
        // The box shows only the main score against its target, not the tank score. Once both
        // targets are met, completlevel is scheduled four scaled seconds later, and again on each
        // GUI pass until levelcomplet hides the HUD.
        if (currentscore < targetscore||currentTankscore < Tanktargetscore)
            UnityEngine.GUI.Box(new UnityEngine.Rect(0.01f*w,0.1f*h,200f,40f),"    " + currentscore + "/" + targetscore,labels);
        else if (currentscore >= targetscore&&currentTankscore >= Tanktargetscore)
            Invoke("completlevel",4);
    }
    public virtual   void completlevel()
    {
        // Sets the flag that makes showgui open the Success dialog.
        levelcomplet = true;
    }
    public virtual   void showgui()
    {
        // Each dialog branch below needs exactly one of timeOver, levelcomplet, kill or ispaused
        // to be true. If two are set at once, no dialog is drawn.
        if (!timeOver&&!levelcomplet&&!ispaused&&!kill)
            startTime = UnityEngine.Time.timeSinceLevelLoad + 1;
        // Time running out hides the HUD, stops this object's audio and shows the TimeOver dialog.
        // timeScale is not changed here.
        if (timeOver&&!levelcomplet&&!ispaused&&!kill)
        {
            show = false;
            stopescene = true;
            RadarSystem.showmap = true;
            gameObject.GetComponent<UnityEngine.AudioSource>().Stop();
            ShowDialog(Dialogs.TimeOver);
        }
        if (!timeOver&&levelcomplet&&!ispaused&&!kill)
        {
            // Unlocks the next level by build index. For example, on level 2 this stores
            // "LockedLevel3" = 3. It is written again on every GUI pass while the dialog is up.
            UnityEngine.PlayerPrefs.SetInt("LockedLevel" + (UnityEngine.Application.loadedLevel + 1),UnityEngine.Application.loadedLevel + 1);
            show = false;
            ShowDialog(Dialogs.Success);
            gameObject.GetComponent<UnityEngine.AudioSource>().Stop();
            stopescene = true;
            RadarSystem.showmap = true;
        }
        // A kill from healthbar leads to the Crashed dialog.
        if (kill&&!timeOver&&!levelcomplet&&!ispaused)
        {
            gameObject.GetComponent<UnityEngine.AudioSource>().Stop();
            show = false;
            ShowDialog(Dialogs.Crashed);
            stopescene = true;
            RadarSystem.showmap = true;
        }
        // A pause hides the HUD and stops audio. The Resume button restarts the audio.
        if (!kill&&!timeOver&&!levelcomplet&&ispaused)
        {
            show = false;
            gameObject.GetComponent<UnityEngine.AudioSource>().Stop();
            if (isDeathAds)
                isDeathAds = false;
            ShowDialog(Dialogs.Paused);
        }
    }
    public virtual   void showbutton()
    {
        // Runs through Invoke three scaled seconds after a result dialog opens. It reveals the
        // buttons and freezes time.
        show_button = true;
        UnityEngine.Time.timeScale = 0;
    }
    public virtual   void ShowDialog(Dialogs dialog)
    {
        if (dialog == Dialogs.Success)
        {
            // Success dialog: a frame, plus buttons that appear after showbutton fires. Next loads
            // build index + 1 while the current index is below 6, otherwise index 0. For example,
            // 5 goes to 6, but 6 goes to 0.
            UnityEngine.GUI.BeginGroup(GroupRect);
            //Title
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(GetWidth(80f),GetHeight(70f),GetWidth(650f),GetHeight(400f)),TitleTexture);
            missionPassed = true;
            //Buttons 
            if (is_invoked)
            {
                is_invoked = false;
                // Invoke uses scaled time. This works only because time is still running until
                // showbutton itself sets timeScale to 0.
                Invoke("showbutton",3);
            }
            if (show_button)
            {
                //Main Menu
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(220f),GetHeight(200f),GetWidth(178f),GetHeight(64f)),string.Empty,LevelsButtonStyle))
                    UnityEngine.Application.LoadLevel("menu");
                //Retry
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(420f),GetHeight(200f),GetWidth(174f),GetHeight(64f)),string.Empty,RestartButtonStyle))
                {
                    UnityEngine.Time.timeScale = 1;
                    show = true;
                    levelcomplet = false;
                    stopescene = false;
                    RadarSystem.showmap = false;
					// Resets the static flags before reloading, though the new scene's Start also
					// resets them.
					UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
                }
                //Next
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(222f),GetHeight(320f),GetWidth(368f),GetHeight(65f)),string.Empty,NextButtonStyle))
                    if (UnityEngine.Application.loadedLevel < 6)
                        UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel + 1);
                    else
                        UnityEngine.Application.LoadLevel(0);
            }
            UnityEngine.GUI.EndGroup();
        }
        //LevelFail
        if (dialog == Dialogs.Crashed)
        {
            UnityEngine.GUI.BeginGroup(GroupRect);
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(GetWidth(80f),GetHeight(70f),GetWidth(650f),GetHeight(400f)),levelfailedtxture);
            // The Crashed dialog uses the same delayed-button scheme as Success, but shows only
            // Restart and Main Menu.
            missioFailed = true;
            if (is_invoked)
            {
                is_invoked = false;
                Invoke("showbutton",3);
            }
            if (show_button)
            {
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(353f),GetHeight(350f),GetWidth(170f),GetHeight(65f)),string.Empty,RestartButtonStyle))
                {
                    show = true;
                    kill = false;
                    stopescene = false;
                    RadarSystem.showmap = false;
                    UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
                }
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(290f),GetHeight(250f),GetWidth(170),GetHeight(65)),string.Empty,LevelsButtonStyle))
                    UnityEngine.Application.LoadLevel("menu");
            }
            UnityEngine.GUI.EndGroup();
        }
        else if (dialog == Dialogs.TimeOver)
        {
            UnityEngine.GUI.BeginGroup(GroupRect);
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(GetWidth(80f),GetHeight(70f),GetWidth(650f),GetHeight(400f)),levelfailedtxture);
            missioFailed = true;
            // The TimeOver dialog draws its buttons at once, without the show_button delay.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(220f),GetHeight(280f),GetWidth(120f),GetHeight(65f)),string.Empty,RestartButtonStyle))
            {
                show = true;
                timeOver = false;
                stopescene = false;
                RadarSystem.showmap = false;
                UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(470f),GetHeight(280f),GetWidth(120),GetHeight(65)),string.Empty,LevelsButtonStyle))
                UnityEngine.Application.LoadLevel("menu");
            UnityEngine.GUI.EndGroup();
        }
        else if (dialog == Dialogs.Paused)
        {
            UnityEngine.GUI.BeginGroup(GroupRect);
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(GetWidth(80f),GetHeight(70f),GetWidth(650f),GetHeight(400f)),LevelPausedTexture);
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(220f),GetHeight(200f),GetWidth(178f),GetHeight(64f)),string.Empty,ResumeButtonStyle))
            {
                UnityEngine.Time.timeScale = 1;
                stopescene = false;
                RadarSystem.showmap = false;
                ispaused = false;
                show = true;
                gameObject.GetComponent<UnityEngine.AudioSource>().Play();
                // Extends the countdown by the truncated gap between now and pauseTime, so the
                // paused span is not charged against the level.
                timeDuration += (int)(UnityEngine.Time.timeSinceLevelLoad - pauseTime);
            }
            //Restart 
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(420f),GetHeight(200f),GetWidth(174f),GetHeight(64f)),string.Empty,RestartButtonStyle))
            {
                // Only stopescene is reset here. The reloaded scene's Start restores timeScale and
                // the other flags.
                UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
                stopescene = false;
            }
            //MainMenu
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(222f),GetHeight(320f),GetWidth(368f),GetHeight(65f)),string.Empty,LevelsButtonStyle))
            {
                // menuPressed and MenuAd = 0 both record that the player left through the pause
                // menu.
                menuPressed = true;
                UnityEngine.Debug.Log("menu Pressed");
                UnityEngine.PlayerPrefs.SetInt("MenuAd",0);
                UnityEngine.Application.LoadLevel("menu");
            }
            UnityEngine.GUI.EndGroup();
        }
    }
    public virtual   void healthbar()
    {
        float x = 0f;
        // At exactly 1000, the fill uses currentHealth out of 100, which Start sets to 100, giving
        // a full bar. Otherwise it uses playerHealth out of 1000. Either fraction is multiplied by
        // the bar width and divided by 1.23. For example, health 500 with width 159 gives 0.5 ×
        // 159 / 1.23 ≈ 64.6.
        if (PlayerProperties.playerHealth == 1000)
            x = (currentHealth/100*btnHealthWidth/1.23f);
        else
        {
            currentHealth = PlayerProperties.playerHealth;
            x = (currentHealth/1000*btnHealthWidth/1.23f);
        }
        if (PlayerProperties.playerHealth > 0)
        {
            // The fill is drawn before the background frame, offset on x by 14% of the screen
            // height and on y to 2.8 times btnHealthY.
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(SH*.14f,btnHealthY + btnHealthY*1.8f,x,btnHealthHeight - btnHealthHeight*1.6f),clockFG);
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(btnHealthX,btnHealthY,btnHealthWidth,btnHealthHeight),clockBG);
        }
        // Health below 1 sets kill, which hides the bar on later passes and opens the Crashed
        // dialog.
        if (PlayerProperties.playerHealth < 1)
            kill = true;
    }
    public virtual   int GetHeight(float value)
    {
        // Maps a y value on the 480-high reference to the screen and truncates it. For example,
        // 240 on a 720-high screen becomes 360.
        float percent = value*100f/480f;
        return (int)(UnityEngine.Screen.height*percent/100f);
    }
    public virtual   int GetWidth(float value)
    {
        // Maps an x value on the 800-wide reference to the screen. For example, 400 on a 1600-wide
        // screen becomes 800.
        float percent = value*100f/800f;
        return (int)(UnityEngine.Screen.width*percent/100f);
    }
    public virtual   System.Collections.IEnumerator Delays()
    {
        // Waits five seconds of scaled time, then ends with no further effect.
        yield return new UnityEngine.WaitForSeconds(5);
    }
}
