/*
 * Raises the level whenever the shared score reaches a threshold of level * (level + 1) * 100.
 * Each new level is pushed to SpawnManager, which shortens the spawn interval.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public int level;
    public int scoreToNextLevel;
    public int levelMultiplier;
    public Text levelText;

    public GameObject SpawnManager;

    private Text text;

    void Awake()
    {
        Initialize();
    }

    void Update()
    {
        SetScoreToNextLevel();
        CheckLevelUp();
        levelText.text = level.ToString();
    }

    void SetScoreToNextLevel()
    {
        // Level 1 needs 200, level 2 needs 600 and level 3 needs 1200.
        scoreToNextLevel = level * (level + 1) * levelMultiplier;
    }

    void CheckLevelUp()
    {
        if (ScoreManager.score >= scoreToNextLevel)
        {
            // Rises at most one level per frame, so a large score jump climbs over several frames.
            level++;
            SpawnManager.GetComponent<SpawnManager>().myLevel = level; //set spawn rate
        }
    }

    public void Initialize()
    {
        level = 1;
        levelMultiplier = 100;
        SpawnManager.GetComponent<SpawnManager>().myLevel = level;
    }

    public void LevelOverride(int oLevel)
    {
        // The HUD level becomes 10 whatever oLevel is; only the spawner gets oLevel.
        level = 10;
        SpawnManager.GetComponent<SpawnManager>().myLevel = oLevel;
    }

   

}
