using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's state is static: each test builds a fresh scene, and the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    private static Scene Play(bool singleMovementTest = false)
    {
        Scene scene = new Scene(singleMovementTest);
        Input.mousePosition = new Vector3(Screen.width / 2, 0f, 0f);
        scene.Game.ChangeGameState(1);
        Engine.Frame();
        return scene;
    }

    // Empties the pools and holds back spawning, so that only the items a test drops are falling.
    private static void Quiet(Scene scene)
    {
        scene.Spawn.spawnTime = float.MaxValue;
        foreach (GameObject item in scene.Spawn.myBoltPool.Concat(scene.Spawn.myNutPool).Concat(scene.Spawn.myScrewPool))
        {
            item.SetActive(false);
        }
    }

    private static GameObject Drop(GameObject[] pool, float x, float y)
    {
        pool[0].transform.position = new Vector3(x, y, 0f);
        pool[0].SetActive(true);
        return pool[0];
    }

    [Fact]
    public void StartShowsTheMenuWithTheBestScoreWhileItemsFallAtTheMenuLevel()
    {
        Scene scene = new Scene();

        Assert.True(scene.MenuCanvas.enabled);
        Assert.False(scene.HudCanvas.enabled);
        Assert.False(scene.HighScoresCanvas.enabled);
        Assert.False(scene.Bucket.activeSelf);
        Assert.Equal("0", scene.MenuHighScoreText.text);
        Assert.Equal(7, scene.Spawn.myLevel);
    }

    [Fact]
    public void PlayShowsTheHudAtLevelOneWithNoScoreAndFullHealth()
    {
        Scene scene = Play();

        Assert.True(scene.HudCanvas.enabled);
        Assert.False(scene.MenuCanvas.enabled);
        Assert.True(scene.Bucket.activeSelf);
        Assert.Equal("1", scene.LevelText.text);
        Assert.Equal("Score: 0", scene.ScoreText.text);
        Assert.Equal(5, scene.HealthSlider.value);
        Assert.Equal(scene.HealthSlider.maxValue, scene.HealthSlider.value);
    }

    [Fact]
    public void HighScoresKeepTheTenBestInOrderAndTheMenuShowsTheBest()
    {
        Scene scene = Play();
        int[] before = { 100, 90, 80, 70, 60, 50, 40, 30, 20, 10 };
        before.CopyTo(scene.Data.highScores, 0);
        ScoreManager.score = 55;

        scene.Game.ChangeGameState(2);
        Engine.Frame();
        Assert.True(scene.HighScoresCanvas.enabled);
        Assert.False(scene.HudCanvas.enabled);
        Assert.Equal("100\n90\n80\n70\n60\n55\n50\n40\n30\n20", scene.HighScoreTableText.text);

        scene.Game.ChangeGameState(0);
        Assert.True(scene.MenuCanvas.enabled);
        Assert.False(scene.HighScoresCanvas.enabled);
        Assert.Equal("100", scene.MenuHighScoreText.text);
    }

    [Fact]
    public void AnUnknownStateChangesNoCanvas()
    {
        Scene scene = Play();

        scene.Game.ChangeGameState(7);

        Assert.True(scene.HudCanvas.enabled);
        Assert.False(scene.MenuCanvas.enabled);
        Assert.False(scene.HighScoresCanvas.enabled);
        Assert.True(scene.Bucket.activeSelf);
    }

    [Fact]
    public void AnItemSpawnsFromAPoolAtTheTopWithinTheScreen()
    {
        Scene scene = Play();
        Quiet(scene);
        scene.Spawn.spawnTime = 0f;

        Engine.Frame();

        GameObject item = Assert.Single(scene.Spawn.myBoltPool.Concat(scene.Spawn.myNutPool).Concat(scene.Spawn.myScrewPool), pooled => pooled.activeSelf);
        Assert.Equal(6f, item.transform.position.y);
        Assert.InRange(item.transform.position.x, -6.67f + 0.45f, 6.67f - 0.45f);
    }

    [Theory]
    [InlineData(1, 2.5f)]
    [InlineData(10, 0.2f)]
    public void TheSpawnIntervalShortensWithTheLevelAndIsClampedAtAFifthOfASecond(int level, float interval)
    {
        Scene scene = Play();
        Quiet(scene);
        scene.Spawn.myLevel = level;
        scene.Spawn.spawnTime = 0f;

        Engine.Frame();

        Assert.Equal(interval, scene.Spawn.spawnRate, 4);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheBucketFollowsTheMouse(bool singleMovementTest)
    {
        Scene scene = Play(singleMovementTest);

        Input.mousePosition = new Vector3(700f, 0f, 0f);
        Frames(150);

        Assert.InRange(scene.Bucket.transform.position.x, 4.4f, 5.6f);
    }

    [Fact]
    public void TheBucketFollowsTheFingerAndStaysWithinItsBounds()
    {
        Scene scene = Play();

        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(100f, 0f) } };
        Input.mousePosition = Input.touches[0].position;
        Engine.Frame();
        Input.touches[0].phase = TouchPhase.Stationary;
        for (int i = 0; i < 200; i++)
        {
            Engine.Frame();
            Assert.InRange(scene.Bucket.transform.position.x, -7f, 7f);
        }
        Assert.InRange(scene.Bucket.transform.position.x, -5.6f, -4.4f);

        Input.touches = new Touch[0];
        Input.mousePosition = new Vector3(5000f, 0f, 0f);
        Frames(200);
        Assert.Equal(7f, scene.Bucket.transform.position.x);
    }

    [Fact]
    public void ABoltOrNutCaughtAddsItsValueOnceAndGoesBackToThePool()
    {
        Scene scene = Play();
        Quiet(scene);

        GameObject bolt = Drop(scene.Spawn.myBoltPool, 0f, -3f);
        bolt.GetComponent<Bolts>().SetColor(2);
        Frames(30);
        Assert.Equal(50, ScoreManager.score);
        Assert.False(bolt.activeSelf);

        GameObject nut = Drop(scene.Spawn.myNutPool, 0f, -3f);
        nut.GetComponent<Nuts>().SetColor(3);
        Frames(30);
        Assert.Equal(150, ScoreManager.score);
        Assert.False(nut.activeSelf);
        Assert.Equal("Score: 150", scene.ScoreText.text);
    }

    [Fact]
    public void AScrewCaughtCostsOneHealthAndAtNoHealthTheScoreGoesToTheHighScores()
    {
        Scene scene = Play();
        Quiet(scene);

        GameObject screw = Drop(scene.Spawn.myScrewPool, 0f, -3f);
        Frames(20);
        Assert.Equal(4, scene.Health.currentHealth);
        Assert.Equal(4, scene.HealthSlider.value);
        Assert.True(scene.DamageImage.color.a > 0f);
        Assert.False(screw.activeSelf);

        ScoreManager.score = 120;
        scene.Health.currentHealth = 1;
        Drop(scene.Spawn.myScrewPool, 0f, -3f);
        Frames(20);
        Assert.True(scene.MenuCanvas.enabled);
        Assert.False(scene.HudCanvas.enabled);
        Assert.False(scene.Bucket.activeSelf);
        Assert.Equal(120, scene.Data.highScores[0]);
        Assert.Equal("120", scene.MenuHighScoreText.text);
    }

    [Fact]
    public void AnItemOnTheGroundGoesBackToThePoolWithoutPoints()
    {
        Scene scene = Play();
        Quiet(scene);

        GameObject bolt = Drop(scene.Spawn.myBoltPool, 5f, -4f);
        Frames(60);

        Assert.False(bolt.activeSelf);
        Assert.Equal(0, ScoreManager.score);
    }

    [Fact]
    public void EnoughScoreRaisesTheLevelAndTheSpawnLevel()
    {
        Scene scene = Play();

        ScoreManager.score = 200;
        Engine.Frame();

        Assert.Equal(2, scene.Level.level);
        Assert.Equal(2, scene.Spawn.myLevel);
        Assert.Equal("2", scene.LevelText.text);
    }

    [Fact]
    public void TheBackgroundScrollsAndWrapsBelowOne()
    {
        Scene scene = new Scene();
        scene.Background.GetComponent<ConstantParallax>().speed = 0.3f;
        Renderer renderer = scene.Background.GetComponent<Renderer>();

        float last = renderer.material.mainTextureOffset.x;
        bool wrapped = false;
        for (int i = 0; i < 5; i++)
        {
            Engine.Frame();
            float offset = renderer.material.mainTextureOffset.x;
            Assert.NotEqual(last, offset);
            Assert.InRange(offset, 0f, 1f);
            wrapped |= offset < last;
            last = offset;
        }
        Assert.True(wrapped);
    }

    [Fact]
    public void EachColourHasItsOwnSpriteAndValue()
    {
        Scene scene = new Scene();
        int[] values = { 10, 20, 50, 100 };
        Bolts bolt = scene.Spawn.myBoltPool[0].GetComponent<Bolts>();
        Nuts nut = scene.Spawn.myNutPool[0].GetComponent<Nuts>();
        Sprite[] boltSprites = { bolt.BlueBolt, bolt.PurpleBolt, bolt.GreenBolt, bolt.OrangeBolt };
        Sprite[] nutSprites = { nut.BlueNut, nut.PurpleNut, nut.GreenNut, nut.OrangeNut };

        for (int color = 0; color < 4; color++)
        {
            bolt.SetColor(color);
            nut.SetColor(color);
            Assert.Same(boltSprites[color], bolt.mySprite.sprite);
            Assert.Same(nutSprites[color], nut.mySprite.sprite);
            Assert.Equal(values[color], bolt.ScoreValue);
            Assert.Equal(values[color], nut.ScoreValue);
        }
        for (int i = 0; i < 100; i++)
        {
            bolt.RandomMe();
            nut.RandomMe();
            Assert.Equal(values[Array.IndexOf(boltSprites, bolt.mySprite.sprite)], bolt.ScoreValue);
            Assert.Equal(values[Array.IndexOf(nutSprites, nut.mySprite.sprite)], nut.ScoreValue);
        }
    }
}
