/*
 * Holds the round's score, escape count and lives, and decides when the round ends. Update
 * triggers a loss once escapes reach lives. It triggers completion when a fixed-size level has
 * every enemy either shot or escaped. Both outcomes store a higher score under saveString and set
 * a flag on the main camera's CameraScript.
 */
using UnityEngine;

public class GameControl : MonoBehaviour {

    public int score;
    public int enemiesPassed;
    public Texture2D red;
    public int lives;
    public string saveString;
    public bool mainMenu;
    public bool newRecord = true;
    public int oldScore;
    public bool gameOverEnabled;
    public int enemies;

    void Start()
    {
        Time.timeScale = 1.0f;
        newRecord = false;
        gameOverEnabled = true;
        // Zero lives disables game over entirely, as used for modes with no loss condition.
        if (lives == 0)
        {
            gameOverEnabled = false;
        }
    }
	void Update () {
        // Checked every frame; with game over disabled, GameOver does nothing.
        if (enemiesPassed >= lives && !mainMenu)
        {
            GameOver();
        }
        // With enemies = 20, score 15 and 5 escaped, 15 + 5 ≥ 20 completes the level; it keeps
        // firing each frame, but the save happens only once because the stored value then equals
        // score.
        if (enemies > 0 && enemiesPassed + score >= enemies)
        {
            if (PlayerPrefs.GetInt(saveString) < score)
            {
                oldScore = PlayerPrefs.GetInt(saveString);
                PlayerPrefs.SetInt(saveString, score);
                newRecord = true;
            }
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraScript>().gameWonGUI = true;
        }
	}

    public void EnemyPassed()
    {
        enemiesPassed += 1;
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ImageFlasher>().FlashImage(red);
    }

    private void GameOver()
    {
        if (gameOverEnabled)
        {
            if (PlayerPrefs.GetInt(saveString) < score)
            {
                oldScore = PlayerPrefs.GetInt(saveString);
                PlayerPrefs.SetInt(saveString, score);
                newRecord = true;
            }
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraScript>().gameOverGUI = true;
        }
    }
}
