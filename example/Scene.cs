using UnityEngine;
using UnityEngine.UI;

// The game's scene as the Unity scene holds it, built in code on the UnityEngine stand-in; its first frame plays at once.
public class Scene
{
    public readonly GameObject Bucket;
    public readonly GameObject Background;
    public readonly Canvas HudCanvas;
    public readonly Canvas MenuCanvas;
    public readonly Canvas HighScoresCanvas;
    public readonly Text ScoreText;
    public readonly Text LevelText;
    public readonly Slider HealthSlider;
    public readonly Image DamageImage;
    public readonly Text MenuHighScoreText;
    public readonly Text HighScoreTableText;
    public readonly DataClass Data = new DataClass();
    public readonly ScoreManager Score;
    public readonly LevelManager Level;
    public readonly SpawnManager Spawn;
    public readonly HealthManager Health;
    public readonly GameManager Game;

    public Scene(bool singleMovementTest = false)
    {
        Engine.Reset();
        Screen.width = 800;
        Screen.height = 600;

        GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
        mainCamera.transform.position = new Vector3(0f, 0f, -10f);
        Camera camera = mainCamera.AddComponent<Camera>();
        camera.orthographicSize = 5f;

        Background = new GameObject("Background");
        Background.AddComponent<Renderer>();
        ConstantParallax parallax = Background.AddComponent<ConstantParallax>();
        parallax.speed = 0.002f;
        parallax.myCamera = camera;

        DataManager dataManager = new GameObject("DataManager").AddComponent<DataManager>();
        dataManager.myData = Data;

        HudCanvas = new GameObject("HUD").AddComponent<Canvas>();
        ScoreText = Child<Text>(HudCanvas, "Score");
        LevelText = Child<Text>(HudCanvas, "Level");
        HealthSlider = Child<Slider>(HudCanvas, "Health");
        DamageImage = Child<Image>(HudCanvas, "Damage");
        DamageImage.color = Color.clear;
        MenuCanvas = new GameObject("Menu").AddComponent<Canvas>();
        MenuHighScoreText = Child<Text>(MenuCanvas, "Best score");
        HighScoresCanvas = new GameObject("High scores").AddComponent<Canvas>();
        HighScoreTableText = Child<Text>(HighScoresCanvas, "Table");

        GameObject bolt = Prefab("Bolt", "GoodEgg");
        Bolts bolts = bolt.AddComponent<Bolts>();
        bolts.SpriteObject = bolt.transform.GetChild(0).gameObject;
        bolts.BlueBolt = new Sprite();
        bolts.PurpleBolt = new Sprite();
        bolts.GreenBolt = new Sprite();
        bolts.OrangeBolt = new Sprite();
        GameObject nut = Prefab("Nut", "GoodEgg");
        Nuts nuts = nut.AddComponent<Nuts>();
        nuts.SpriteObject = nut.transform.GetChild(0).gameObject;
        nuts.BlueNut = new Sprite();
        nuts.PurpleNut = new Sprite();
        nuts.GreenNut = new Sprite();
        nuts.OrangeNut = new Sprite();
        GameObject screw = Prefab("Screw", "BadEgg");
        Screws screws = screw.AddComponent<Screws>();
        screws.SpriteObject = screw.transform.GetChild(0).gameObject;
        screws.RedScrew = new Sprite();

        GameObject manager = new GameObject("Game");
        Score = manager.AddComponent<ScoreManager>();
        Score.myDataManager = dataManager;
        Score.myHighScoreText = HighScoreTableText;
        Score.myCurrentScoreText = ScoreText;
        Level = manager.AddComponent<LevelManager>();
        Level.levelText = LevelText;
        Level.SpawnManager = manager;
        Spawn = manager.AddComponent<SpawnManager>();
        Spawn.Bolt = bolt;
        Spawn.Nut = nut;
        Spawn.Screw = screw;
        Spawn.myCamera = camera;
        Health = manager.AddComponent<HealthManager>();
        Health.HealthSlider = HealthSlider;
        Health.damageImage = DamageImage;
        Health.GameManager = manager;

        Bucket = new GameObject("Bucket") { tag = "Bucket" };
        Bucket.transform.position = new Vector3(0f, -4f, 0f);
        Bucket.AddComponent<Rigidbody>().useGravity = false;
        Bucket.AddComponent<Collider>().size = new Vector3(1.5f, 0.5f, 1f);
        Bucket.AddComponent<CollisionManager>().HealthManager = manager;
        if (singleMovementTest)
        {
            Bucket.AddComponent<SingleMovementTest>().myVelocity = 20f;
        }
        else
        {
            PlayerManager player = Bucket.AddComponent<PlayerManager>();
            player.mySpeed = 5000f;
            player.myVelocity = 400f;
        }

        GameObject ground = new GameObject("Ground") { tag = "Ground" };
        ground.transform.position = new Vector3(0f, -6.5f, 0f);
        ground.AddComponent<Collider>().size = new Vector3(40f, 1f, 1f);
        ground.AddComponent<CollisionManager>().HealthManager = manager;

        Game = manager.AddComponent<GameManager>();
        Game.HudCanvas = HudCanvas;
        Game.MenuCanvas = MenuCanvas;
        Game.HighScoresCanvas = HighScoresCanvas;
        Game.myBucket = Bucket;
        Game.LevelManager = manager;
        Game.myScoreText = manager;
        Game.HealthManager = manager;
        Game.txtMenuHighScore = MenuHighScoreText;

        Engine.Frame();
    }

    private static T Child<T>(Canvas canvas, string name) where T : Component, new()
    {
        GameObject child = new GameObject(name);
        child.transform.parent = canvas.transform;
        return child.AddComponent<T>();
    }

    // Inactive, so that it stays out of the scene as a prefab does: the root falls, its child 0 is seen and collides.
    private static GameObject Prefab(string name, string tag)
    {
        GameObject root = new GameObject(name);
        root.AddComponent<Rigidbody>();
        GameObject sprite = new GameObject(name + " sprite") { tag = tag };
        sprite.transform.parent = root.transform;
        sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<Collider>().size = new Vector3(0.5f, 0.5f, 1f);
        root.SetActive(false);
        return root;
    }
}
