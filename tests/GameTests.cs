/*
 * Plays the game end to end through `Program.Run` commands (`wait`, `click`, `axis`, `press`),
 * each of which returns the screen as text. The tests assert on that text and on live engine
 * state, found through tags and `Engine.objects`. Every test starts at the menu, and the timings
 * in the asserts are sums of the waits issued.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, played from the menu through the scenes that player/ sets up, on its commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so `Program.Start` runs before every test and each
    /// one begins at the menu.
    /// </summary>
    public GameTests()
    {
        Program.Start();
    }

    /// <summary>
    /// These properties look the objects up again on each read, so they still work after a scene
    /// load replaces the player or controller.
    /// </summary>
    static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }
    static GameControl Control { get { return GameObject.FindGameObjectWithTag("GameController").GetComponent<GameControl>(); } }
    /// <summary>
    /// Point 1 of the line renderer is the far end of the player's beam.
    /// </summary>
    static Vector3 Beam { get { return Player.GetComponent<LineRenderer>().positions[1]; } }

    static List<GameObject> Enemies()
    {
        // Keeps `Engine.objects` order, so index 0 is the earliest-listed enemy.
        return Engine.objects.FindAll(gameObject => gameObject.CompareTag("Enemy"));
    }

    [Fact]
    public void MenuShowsHighscoresAndLoadsEachMode()
    {
        PlayerPrefs.SetInt("HighscoreEndless", 7);
        PlayerPrefs.SetInt("HighscoreSides", 8);
        PlayerPrefs.SetInt("HighscorePuzzle1", 9);
        // The highscores are set before the first frame so the menu shows them.
        string screen = Program.Run("wait 0.02");
        Assert.Contains("[Endless]\n[Challenges]\n[Quit]\nNon-stop random / Highscore: 7", screen);
        screen = Program.Run("click Challenges");
        Assert.Contains("[Endless from sides]\n[Puzzle]\n[Back]\nEnemies come from the sides / Highscore: 8\nA non-random level. / Highscore: 9", screen);
        Assert.Contains("[Challenges]", Program.Run("click Back"));
        Program.Run("click Reset Data");
        // A zero sum means all three highscore keys were cleared.
        Assert.Equal(0, PlayerPrefs.GetInt("HighscoreEndless") + PlayerPrefs.GetInt("HighscoreSides") + PlayerPrefs.GetInt("HighscorePuzzle1"));
        string[][] paths = { new[] { "Endless" }, new[] { "Challenges", "Endless from sides" }, new[] { "Challenges", "Puzzle" } };
        // Each pass restarts at the menu, and `level` is both the expected scene index and one
        // more than the index into `paths`.
        for (int level = 1; level <= 3; level++)
        {
            Program.Start();
            foreach (string button in paths[level - 1])
            {
                screen = Program.Run("click " + button);
            }
            Assert.Equal(level, Application.loadedLevel);
            Assert.Contains("Score: 0", screen);
        }
    }

    [Fact]
    public void MenuPlayerShootsInTurnAndMovesAfterMoveTime()
    {
        Vector3 at = Player.transform.position;
        List<Vector3> ends = new List<Vector3> { Beam };
        // 94 frames of 0.02 s is 1.88 s. Only changes of the beam end are recorded, so the assert
        // checks the order left, up, right, down with no repeats.
        for (int frame = 0; frame < 94; frame++)
        {
            Program.Run("wait 0.02");
            if (Beam != ends[ends.Count - 1])
            {
                ends.Add(Beam);
            }
        }
        Assert.Equal(new[] { new Vector3(-10, at.y, 0), new Vector3(at.x, 9, 0), new Vector3(10, at.y, 0), new Vector3(at.x, -9, 0) }, ends);
        Assert.Equal(at, Player.transform.position);
        // The player stays put for 1.88 s but has moved by 2.08 s.
        Program.Run("wait 0.2");
        Assert.NotEqual(at, Player.transform.position);
    }

    [Fact]
    public void HitEnemyIsJumpedOntoAndTriangleShootsDiagonals()
    {
        Program.Run("click Challenges");
        Program.Run("click Puzzle");
        Assert.Contains("Player square at (0.0, 0.0, 0.0) beam to (10.0, 0.0, 0.0)", Program.Run("axis Horizontal 1"));
        // After 0.3 s the player stands on the hit enemy at x 9.5 and is a triangle, with 4 of the
        // puzzle's 5 enemies left.
        string screen = Program.Run("wait 0.3");
        Assert.Contains("Score: 1", screen);
        Assert.Contains("Player triangle at (9.5, 0.0, 0.0) beam off", screen);
        Assert.Contains("texture white alpha", screen);
        Assert.Equal(4, Enemies().Count);
        Program.Run("wait 0.5");
        Assert.Contains("beam off", Program.Run("axis Vertical 1"));
        // From (9.5, 0), a step of 8 left and 8 up gives (1.5, 8.0).
        Assert.Contains("beam to (1.5, 8.0, 0.0)", Program.Run("axis Horizontal -1"));
        Program.Run("wait 0.6");
        // From (9.5, 0), the up-right diagonal reaches the border x = 10 at y 0.5.
        Assert.Contains("beam to (10.0, 0.5, 0.0)", Program.Run("axis Horizontal 1"));
    }

    [Fact]
    public void PassedEnemiesTakeLivesUntilGameOverSavesTheHighscore()
    {
        PlayerPrefs.SetInt("HighscoreEndless", 0);
        Program.Run("click Endless");
        // Standing in the first enemy's path makes it run into the player, which scores.
        GameObject first = Enemies()[0];
        // Three units ahead along the enemy's direction puts the player in its path.
        Player.transform.position = first.transform.position + first.GetComponent<EnemyBehaviour>().direction * 3;
        string screen = "";
        // 10000 frames of 0.02 s caps the loop at 200 s of game time.
        for (int frame = 0; frame < 10000 && !screen.Contains("Game Over!"); frame++)
        {
            int passed = Control.enemiesPassed;
            screen = Program.Run("wait 0.02");
            if (Control.enemiesPassed > passed)
            {
                // Lives are 3 minus the enemies passed, so the first pass shows "Lives: 2".
                Assert.Contains("Lives: " + (3 - Control.enemiesPassed), screen);
                Assert.Contains("texture red", screen);
            }
        }
        Assert.Equal(3, Control.enemiesPassed);
        // The (0) is the previous highscore set at the start of this test.
        Assert.Contains("You beat your previous highscore! (0)", screen);
        Assert.Equal(Control.score, PlayerPrefs.GetInt("HighscoreEndless"));
        Assert.True(Control.score > 0);
        // Five seconds after game over, time is stopped and the camera texture is nearly opaque.
        Program.Run("wait 5");
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraScript>().guiTexture.color.a > 0.85f);
        screen = Program.Run("click Try Again");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Contains("Score: 0\nLives: 3", screen);
    }

    [Fact]
    public void SidesSpawnsOnlyAtTheLeftAndRightBorders()
    {
        Program.Run("click Challenges");
        Program.Run("click Endless from sides");
        HashSet<GameObject> seen = new HashSet<GameObject>();
        // 1500 frames of 0.02 s is 30 s of spawning.
        for (int frame = 0; frame < 1500; frame++)
        {
            foreach (GameObject enemy in Enemies())
            {
                if (seen.Add(enemy))
                {
                    // The `HashSet` checks each enemy only once, on the first frame it is seen,
                    // when it should be at x = ±10.
                    Assert.Equal(10, Mathf.Abs(enemy.transform.position.x));
                }
            }
            Program.Run("wait 0.02");
        }
        Assert.True(seen.Count > 5);
    }

    [Fact]
    public void PuzzleEndsOnceEveryEnemyIsShotOrPassed()
    {
        PlayerPrefs.SetInt("HighscorePuzzle1", 0);
        Program.Run("click Challenges");
        Program.Run("click Puzzle");
        // With no input, the puzzle is not finished at 9 s but is finished at 11 s, scoring 1 of
        // its 5 enemies.
        Assert.DoesNotContain("Puzzle Completed!", Program.Run("wait 9"));
        string screen = Program.Run("wait 2");
        Assert.Contains("Puzzle Completed!\nYou got 1 points out of 5\nYou beat your previous highscore! (0)", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("HighscorePuzzle1"));
    }

    [Fact]
    public void PauseAndMuteWorkUntilGameOver()
    {
        Program.Run("click Endless");
        string screen = Program.Run("press Pause");
        Assert.Contains("Paused\n[Main Menu]\n[Resume]", screen);
        Vector3 at = Enemies()[0].transform.position;
        Program.Run("wait 1");
        // While paused, enemies keep their position through a whole second.
        Assert.Equal(at, Enemies()[0].transform.position);
        Assert.DoesNotContain("Paused", Program.Run("click Resume"));
        Assert.Equal(1, Time.timeScale);
        Program.Run("press Mute");
        Assert.Equal(0, AudioListener.volume);
        Program.Run("press Mute");
        Assert.Equal(1, AudioListener.volume);
        // The screen from the pause press has no "Game Over!", so the loop waits up to 200 s for
        // it.
        for (int second = 0; second < 200 && !screen.Contains("Game Over!"); second++)
        {
            screen = Program.Run("wait 1");
        }
        // After game over, Pause no longer opens the menu and Mute leaves the volume at 1.
        Assert.DoesNotContain("Paused", Program.Run("press Pause"));
        Program.Run("press Mute");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void EnemyRunningIntoThePlayerIsDestroyedAndScores()
    {
        Program.Run("click Challenges");
        Program.Run("click Puzzle");
        // With no input for 5 s, the enemy on the player's row runs into the player at the origin,
        // scores 1, and is removed.
        string screen = Program.Run("wait 5");
        Assert.Contains("Score: 1", screen);
        Assert.Contains("Player square at (0.0, 0.0, 0.0)", screen);
        Assert.DoesNotContain(Enemies(), enemy => enemy.transform.position.y == 0);
    }
}
