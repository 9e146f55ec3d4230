// The start, in the Unity player's place: the game's scene files are not written, so this sets up
// each scene in code as its scene file would hold it. Fonts, textures, materials and clips are
// blank placeholders named for their use.
using UnityEngine;

/// <summary>
/// The build list, MainMenu, Endless, Sides and Puzzle: their objects, components and the field
/// values an inspector would set.
/// </summary>
public static class Scenes
{
    // One play area for player, spawner and enemies: the 5:4 of the camera's view.
    const float borderX = 10;
    const float borderY = 8;
    static readonly Texture2D white = Blank<Texture2D>("white");
    static readonly Material square = Blank<Material>("square");
    static readonly Material triangle = Blank<Material>("triangle");

    /// <summary>
    /// Sets the screen and hands the scenes to the engine in build order.
    /// </summary>
    public static void Register()
    {
        Screen.width = 1920;
        Screen.height = 1080;
        Engine.scenes = new (string, System.Action)[]
        {
            ("MainMenu", MainMenu),
            ("Endless", () => Spawner(Game("HighscoreEndless", 3), 4)),
            ("Sides", () => Spawner(Game("HighscoreSides", 3), 2)),
            ("Puzzle", Puzzle)
        };
    }

    static void MainMenu()
    {
        MainCamera().mainMenu = true;
        Control().mainMenu = true;
        // The menu's backdrop player shoots and moves by itself.
        PlayerBehaviour player = Player();
        player.mainMenu = true;
        player.moveTime = 2;
    }

    // A non-random level: enemies of both shapes at fixed places, from all four sides.
    static void Puzzle()
    {
        Game("HighscorePuzzle1", 0).enemies = 5;
        Enemy("triangle", new Vector3(borderX, 0, 0), Vector3.left);
        Enemy("square", new Vector3(borderX, 6, 0), Vector3.left);
        Enemy("square", new Vector3(-borderX, 4, 0), Vector3.right);
        Enemy("triangle", new Vector3(-3, borderY, 0), Vector3.down);
        Enemy("square", new Vector3(5, -borderY, 0), Vector3.up);
    }

    // What the game scenes share: the camera with music, flash and game-over fade, the controller
    // with lives and highscore key, and the player with its sounds.
    static GameControl Game(string saveString, int lives)
    {
        CameraScript camera = MainCamera();
        camera.game = true;
        camera.musicClips = new[] { Blank<AudioClip>("music1"), Blank<AudioClip>("music2") };
        camera.gameOverMusic = Blank<AudioClip>("gameOverMusic");
        camera.guiTexture = new GameObject("Game Over Fade").AddComponent<GUITexture>();
        camera.guiTexture.texture = Blank<Texture2D>("black");
        camera.guiTexture.color = new Color(0, 0, 0, 0);
        camera.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        ImageFlasher flasher = camera.gameObject.AddComponent<ImageFlasher>();
        flasher.image = white;
        flasher.flashLength = 0.2f;
        flasher.hurtClips = new[] { Blank<AudioClip>("hurt1"), Blank<AudioClip>("hurt2") };
        GameControl control = Control();
        control.lives = lives;
        control.red = Blank<Texture2D>("red");
        control.saveString = saveString;
        PlayerBehaviour player = Player();
        player.laserClips = new[] { Blank<AudioClip>("laser1"), Blank<AudioClip>("laser2") };
        player.white = white;
        return control;
    }

    static void Spawner(GameControl control, int sides)
    {
        SpawnEnemies spawner = new GameObject("Enemy Spawner").AddComponent<SpawnEnemies>();
        spawner.gameBorderX = borderX;
        spawner.gameBorderY = borderY;
        spawner.sides = sides;
        spawner.enemyTypes = new[]
        {
            Engine.Prefab(Enemy("square", Vector3.zero, Vector3.zero)),
            Engine.Prefab(Enemy("triangle", Vector3.zero, Vector3.zero))
        };
    }

    static CameraScript MainCamera()
    {
        GameObject camera = Tagged("Main Camera", "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        CameraScript script = camera.AddComponent<CameraScript>();
        script.font = Blank<Font>("font");
        script.headerFont = Blank<Font>("headerFont");
        script.giantFont = Blank<Font>("giantFont");
        return script;
    }

    static GameControl Control()
    {
        return Tagged("GameController", "GameController").AddComponent<GameControl>();
    }

    static PlayerBehaviour Player()
    {
        GameObject player = Tagged("Player", "Player");
        player.AddComponent<LineRenderer>();
        player.AddComponent<BoxCollider>();
        player.AddComponent<AudioSource>();
        PlayerBehaviour script = player.AddComponent<PlayerBehaviour>();
        script.gameBorderX = borderX;
        script.gameBorderY = borderY;
        script.fireCD = 0.5f;
        script.square = square;
        script.triangle = triangle;
        return script;
    }

    static GameObject Enemy(string shape, Vector3 position, Vector3 direction)
    {
        GameObject enemy = Tagged(shape + " enemy", "Enemy");
        enemy.transform.position = position;
        enemy.AddComponent<Renderer>().material = shape == "square" ? square : triangle;
        enemy.AddComponent<BoxCollider>();
        EnemyBehaviour script = enemy.AddComponent<EnemyBehaviour>();
        script.shape = shape;
        script.gameBorderX = borderX;
        script.gameBorderY = borderY;
        script.direction = direction;
        script.speed = 2;
        return enemy;
    }

    static GameObject Tagged(string name, string tag)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.tag = tag;
        return gameObject;
    }

    static T Blank<T>(string name) where T : Object, new()
    {
        return new T { name = name };
    }
}
