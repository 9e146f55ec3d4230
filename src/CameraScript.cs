/*
 * Letterboxes the camera to a centred 5:4 viewport and draws every menu and HUD screen in OnGUI.
 * It picks the screen from the public flags game, mainMenu, gameOverGUI and gameWonGUI, and
 * GameControl sets the last two when a round ends. Once gameOverGUI is set, Update fades
 * guiTexture in while slowing Time.timeScale to zero, and it switches to the game-over music once.
 * During play, Update handles the Mute and Pause buttons. The pause overlay in OnGUI reads and
 * clears the same paused flag. The main menu has two pages, tracked by menuChallenges, and reads
 * highscores from PlayerPrefs on every call.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

    /// <summary>
    /// Playfield width in pixels, height × 1.25; a 1920×1080 screen gives 1350.
    /// </summary>
    private float screenWidth;
    /// <summary>
    /// Left edge of the centred playfield, (1920 − 1350) / 2 = 285 for that screen; GUI rectangles
    /// are offset by it because camera.pixelRect does not move GUI coordinates.
    /// </summary>
    private float screenTopLeft;
    public Font font;
    public Font headerFont;
    public Font giantFont;
    /// <summary>
    /// Recomputed in Start, which overwrites this initial value.
    /// </summary>
    private float screenCenter = Screen.width/2;
    /// <summary>
    /// One eighth of the screen height; the unit that button rows and gaps are spaced by.
    /// </summary>
    private float buttonHeight = Screen.height/8;
    private GameControl gameControl;
    public bool gameOverGUI;
    public bool game;
    public bool mainMenu;
    /// <summary>
    /// When true the main menu shows its challenges page, and the same three buttons load different
    /// scenes.
    /// </summary>
    private bool menuChallenges;
    private float timer;
    public AudioClip gameOverMusic;
    public AudioClip[] musicClips;
    /// <summary>
    /// Only ever set to "gameOver", so the game-over clip starts once instead of restarting on
    /// every frame.
    /// </summary>
    private string musicPlaying;
    /// <summary>
    /// Fade progress; drives both overlay alpha and time scale.
    /// </summary>
    public float FadeTime;
    public GUITexture guiTexture;

    /// <summary>
    /// Menu texts for the current page, rewritten on every OnGUI call.
    /// </summary>
    private string header;
    private string button1;
    private string button2;
    private string button3;
    private string discription1 = string.Empty;
    private string discription2 = string.Empty;
    private string discription3 = string.Empty;

    private Rect viewRect;
    /// <summary>
    /// Half the viewport width, used as menu button width and description column width.
    /// </summary>
    private float viewRectCenter;
    private bool muted;
    private bool paused;
    public bool gameWonGUI;
	void Start () {
        screenWidth = Screen.height*1.25f;
        screenTopLeft = (Screen.width - screenWidth)/2;
        screenCenter = Screen.width/2;
        buttonHeight = Screen.height/8;
        viewRect = new Rect(screenTopLeft, 0, screenWidth, Screen.height);
        camera.pixelRect = viewRect;
        gameControl = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameControl>();
        viewRectCenter = viewRect.width/2;
        // AudioListener.pause and Time.timeScale are static, so a pause or fade from the previous
        // scene would otherwise carry over.
        AudioListener.pause = false;
        if (game)
        {
            // The int overload of Random.Range excludes the upper bound, so any index from 0 to
            // Length − 1 can be picked.
            audio.clip = musicClips[Random.Range(0, musicClips.Length)];
            audio.Play();
        }
        else
        {
            paused = false;
            Time.timeScale = 1.0f;
        }

	}
	
	// Update is called once per frame
	void Update () {
	    if (gameOverGUI)
	    {
	        Color fade = guiTexture.color;
            // Past 0.9 time stops completely and FadeTime is pinned at 1; alpha is not set in this
            // branch, so it stays at the last lerped value.
            if (FadeTime >= 0.9f)
            {
                Time.timeScale = 0f;
                FadeTime = 1f;
            }
            else
            {
                // Alpha rises as timeScale falls; at FadeTime 0.5 the overlay is half opaque and
                // the game runs at half speed.
                float alpha = Mathf.Lerp(0.0f, 1f, FadeTime);
                Time.timeScale = Mathf.Lerp(1f, 0f, FadeTime);
                fade.a = alpha;
                // Time.deltaTime is scaled by Time.timeScale, so each step shrinks as the game
                // slows and the fade decelerates toward the 0.9 cutoff.
                FadeTime += Time.deltaTime * 0.8f;
            }
	        guiTexture.color = fade;
	    }

        if (gameOverGUI && musicPlaying != "gameOver")
        {
            audio.clip = gameOverMusic;
            audio.Play();
            musicPlaying = "gameOver";
        }

        // Game-over blocks mute and pause input; the completion screen does not.
        if (game && !gameOverGUI)
        {
            // Toggles once per button release.
            if (Input.GetButtonUp("Mute"))
            {
                if (!muted)
                {
                    AudioListener.volume = 0;
                    muted = true;
                }
                else
                {
                    AudioListener.volume = 1;
                    muted = false;
                }
            }

            // Pausing freezes both simulation and audio; Resume in OnGUI restores exactly these
            // three values.
            if (Input.GetButtonDown("Pause"))
            {
                if (!paused)
                {
                    paused = true;
                    Time.timeScale = 0;
                    AudioListener.pause = true;
                }
                else
                {
                    paused = false;
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                }
            }
        }
        

	}

    /// <summary>
    /// Immediate-mode GUI can run several times a frame; every control is rebuilt per call, and a
    /// button returns true on the call that handles its click.
    /// </summary>
    void OnGUI()
    {
        if (game)
        {
            if (!gameOverGUI && !gameWonGUI)
            {
                // GUI.skin is shared state, so alignment and font are set again before each group
                // of labels.
                GUI.skin.label.alignment = TextAnchor.UpperLeft;
                GUI.skin.font = font;
                GUI.Label(new Rect(screenTopLeft + 5, 5, 150, 64), "Score: " + gameControl.score.ToString());

                // Remaining lives are lives − enemiesPassed; only shown when GameControl enabled
                // game over, which it does for a nonzero lives count.
                if (gameControl.gameOverEnabled)
                {
                    GUI.Label(new Rect(screenTopLeft + 5, 40, 150, 64),
                        "Lives: " + (gameControl.lives - gameControl.enemiesPassed).ToString());
                }

            }
            else if (gameOverGUI)
            {
                GUI.skin.label.alignment = TextAnchor.UpperCenter;
                GUI.skin.font = headerFont;
                // screenCenter − width / 2 equals screenTopLeft, so centred text spans the whole
                // playfield.
                GUI.Label(new Rect(screenCenter - viewRect.width/2, 25, viewRect.width, 72), "Game Over!");
                GUI.skin.font = font;
                GUI.Label(new Rect(screenCenter - (viewRect.width/2), viewRect.height/2 - buttonHeight*1.5f, viewRect.width, buttonHeight),
                    string.Format("You scored {0} points", gameControl.score));
                if (gameControl.newRecord)
                {
                    GUI.Label(new Rect(screenCenter - (viewRect.width / 2), viewRect.height / 2 + buttonHeight * 1f, viewRect.width, buttonHeight),
                        string.Format("You beat your previous highscore! ({0})", gameControl.oldScore));
                }
                // For 1920×1080 the left button starts at 285 + 135 = 420; the right one at 1920 −
                // 135 − 285 − 1350 / 3.5 ≈ 1114, both 450 wide.
                if (GUI.Button(new Rect(screenTopLeft + buttonHeight, viewRect.height - buttonHeight*2, viewRect.width/3, buttonHeight), "Main Menu"))
                {
                    // Scene index 0; Try Again reloads the current index, which recreates every
                    // component with fresh state.
                    Application.LoadLevel(0);
                }
                if (GUI.Button(new Rect(Screen.width - buttonHeight - screenTopLeft - viewRect.width / 3.5f, viewRect.height - buttonHeight * 2, viewRect.width / 3, buttonHeight),
                    "Try Again"))
                {
                    Application.LoadLevel(Application.loadedLevel);
                }
            }
            else
            {
                GUI.skin.label.alignment = TextAnchor.UpperCenter;
                GUI.skin.font = headerFont;
                GUI.Label(new Rect(screenCenter - viewRect.width / 2, 25, viewRect.width, 72), "Puzzle Completed!");
                GUI.skin.font = font;
                GUI.Label(new Rect(screenCenter - (viewRect.width / 2), viewRect.height / 2 - buttonHeight * 1.5f, viewRect.width, buttonHeight),
                    string.Format("You got {0} points out of {1}", gameControl.score, gameControl.enemies));
                if (gameControl.newRecord)
                {
                    GUI.Label(new Rect(screenCenter - (viewRect.width / 2), viewRect.height / 2 + buttonHeight * 1f, viewRect.width, buttonHeight),
                        string.Format("You beat your previous highscore! ({0})", gameControl.oldScore));
                }
                if (GUI.Button(new Rect(screenTopLeft + buttonHeight, viewRect.height - buttonHeight * 2, viewRect.width / 3, buttonHeight), "Main Menu"))
                {
                    Application.LoadLevel(0);
                }
                if (GUI.Button(new Rect(Screen.width - buttonHeight - screenTopLeft - viewRect.width / 3.5f, viewRect.height - buttonHeight * 2, viewRect.width / 3, buttonHeight),
                    "Try Again"))
                {
                    Application.LoadLevel(Application.loadedLevel);
                }
            }

            // Drawn over the HUD or the completion screen; only the game-over screen suppresses
            // it.
            if (paused && !gameOverGUI)
            {
                GUI.skin.label.alignment = TextAnchor.UpperCenter;
                GUI.skin.font = headerFont;
                GUI.Label(new Rect(screenCenter - viewRect.width / 2, 25, viewRect.width, 72), "Paused");
                GUI.skin.font = font;
                if (GUI.Button(new Rect(screenTopLeft + buttonHeight, viewRect.height - buttonHeight * 2, viewRect.width / 3, buttonHeight), "Main Menu"))
                {
                    // Loads by scene name, unlike the index-based loads elsewhere.
                    Application.LoadLevel("MainMenu");
                }
                if (GUI.Button(new Rect(Screen.width - buttonHeight - screenTopLeft - viewRect.width / 3.5f, viewRect.height - buttonHeight * 2, viewRect.width / 3, buttonHeight),
                    "Resume"))
                {
                    paused = false;
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                }
            }
        }

        if (mainMenu)
        {
            GUI.skin.label.alignment = TextAnchor.UpperCenter;
            if (!menuChallenges)
            {
                header = "Shape Attack";
                button1 = "Endless";
                // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh profile shows 0.
                discription1 = string.Format("Non-stop random\nHighscore: {0}", PlayerPrefs.GetInt("HighscoreEndless"));
                button2 = "Challenges";
                discription2 = "Levels with special conditions";
                button3 = "Quit";
                discription3 = "Your way back to your desktop";
                GUI.skin.font = giantFont;
            }
            else
            {
                header = "Challanges";
                button1 = "Endless from sides";
                discription1 = string.Format("Enemies come from the sides\nHighscore: {0}", PlayerPrefs.GetInt("HighscoreSides"));
                button2 = "Puzzle";
                discription2 = string.Format("A non-random level.\nHighscore: {0}", PlayerPrefs.GetInt("HighscorePuzzle1"));
                button3 = "Back";
                discription3 = "Back to the main menu";
                GUI.skin.font = headerFont;
            }
            GUI.Label(new Rect(screenCenter - viewRect.width/2, viewRect.height/15, viewRect.width, 96), header);
            
            GUI.skin.font = font;
            // Rows sit at height/2 − buttonHeight, height/2 and height/2 + buttonHeight; the
            // description labels below use the same rows.
            if (GUI.Button(new Rect(screenTopLeft + 25, viewRect.height / 2 - buttonHeight, viewRectCenter, buttonHeight), button1))
            {
                if (!menuChallenges)
                {
                    // Endless loads build index 1; on the challenges page this button loads index
                    // 2.
                    Application.LoadLevel(1);
                }
                else
                {
                    Application.LoadLevel(2);
                }
            }
            if (GUI.Button(new Rect(screenTopLeft + 25, viewRect.height / 2, viewRectCenter, buttonHeight), button2))
            {
                if (!menuChallenges)
                {
                    // On the first page this button only switches pages.
                    menuChallenges = true;
                }
                else
                {
                    Application.LoadLevel(3);
                }
            }
            // On the first page the Quit button is hidden in a web player build; Back on the
            // challenges page is always drawn.
            if (!Application.isWebPlayer || menuChallenges)
            {
                if (GUI.Button(new Rect(screenTopLeft + 25, viewRect.height / 2 + buttonHeight, viewRectCenter, buttonHeight), button3))
                {
                    if (!menuChallenges)
                    {
                        Application.Quit();
                    }
                    else
                    {
                        menuChallenges = false;
                    }
                }
            }

            GUI.skin.font = font;
            GUI.skin.label.alignment = TextAnchor.MiddleLeft;
            // Descriptions start 35 px right of centre with width viewRectCenter − 35, so they end
            // at the playfield's right edge, screenCenter + viewRectCenter.
            GUI.Label(new Rect(screenCenter + 35, viewRect.height/2 - buttonHeight, viewRectCenter-35, buttonHeight), discription1);
            GUI.Label(new Rect(screenCenter + 35, viewRect.height/2, viewRectCenter - 35, buttonHeight), discription2);
            GUI.Label(new Rect(screenCenter + 35, viewRect.height/2 + buttonHeight, viewRectCenter-35, buttonHeight), discription3);
            // Bottom-right corner, 25 px inset; Reset Data at 293 sits one button width plus 25 px
            // further left.
            if (GUI.Button(new Rect(screenTopLeft + viewRect.width - 25 - viewRect.width /5, viewRect.height - 25 - buttonHeight, viewRect.width / 5, buttonHeight),
                    "Mute"))
            {
                if (!muted)
                {
                    AudioListener.volume = 0;
                    muted = true;
                }
                else
                {
                    AudioListener.volume = 1;
                    muted = false;
                }

            }
            if (GUI.Button(new Rect(screenTopLeft + viewRect.width - 50 - viewRect.width/5*2, viewRect.height - 25 - buttonHeight, viewRect.width / 5, buttonHeight),
                    "Reset Data"))
            {
                // Zeroes all three highscore keys, then reloads scene 0, which also returns the
                // menu to its first page.
                PlayerPrefs.SetInt("HighscoreEndless", 0);
                PlayerPrefs.SetInt("HighscorePuzzle1", 0);
                PlayerPrefs.SetInt("HighscoreSides", 0);
                Application.LoadLevel(0);
            }
        }
    }
}
