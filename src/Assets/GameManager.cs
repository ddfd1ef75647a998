/*
 * Switches the scene between main menu, play and high scores by toggling three canvases and the
 * bucket, and it starts each manager's reset or refresh for the new state. ChangeGameState takes
 * an int so that UI buttons and HealthManager can call it; values outside the enum are only
 * logged. Entering the menu first folds the last score into the table, then shows the top entry
 * and sets the spawner's level to 7.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    GameState currentGameState;
    public enum GameState { MainMenu, Play, HighScores };

    public Canvas HudCanvas;
    public Canvas MenuCanvas;
    public Canvas HighScoresCanvas;
    public GameObject myBucket;
    public GameObject LevelManager;
    public GameObject myScoreText;

    public GameObject HealthManager;
    HealthManager myHealthManager;
    
    public Text txtMenuHighScore;
 

    void Awake()
    {
        myHealthManager = HealthManager.GetComponent<HealthManager>();
        // Runs the menu path at startup, which uses ScoreManager, LevelManager, the canvases and
        // the bucket, so all of them must be assigned before this Awake runs.
        ChangeGameState((int)GameState.MainMenu);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeGameState(int GS)
    {
        switch (GS)
        {
            case (int)GameState.MainMenu:

                currentGameState = GameState.MainMenu;

                HudCanvas.enabled = false;
                HighScoresCanvas.enabled = false;
                MenuCanvas.enabled = true;

                myBucket.SetActive(false);

                // Must come before reading the top score: RefreshHighScores inserts the last score
                // and then zeroes it, so the menu shows the updated best.
                UpdateHighScores();
                txtMenuHighScore.text = myScoreText.GetComponent<ScoreManager>().GetHighScore();
                // The spawner receives 7, so (10 - 7) / 3.6 gives about 0.83 s between spawns
                // while the menu is shown; LevelManager's own level becomes 10.
                this.LevelManager.GetComponent<LevelManager>().LevelOverride(7);


                break;

            case (int)GameState.Play:

                currentGameState = GameState.Play;

                // Level init stuff
                this.LevelManager.GetComponent<LevelManager>().Initialize();
                // Resets the static score to 0. The next line restores full health and clears
                // isDead so that Death can fire again in this round.
                myScoreText.GetComponent<ScoreManager>().Initialize();
                myHealthManager.Initialize();

                MenuCanvas.enabled = false;
                HudCanvas.enabled = true;

                myBucket.SetActive(true);

                break;

            case (int)GameState.HighScores:

                currentGameState = GameState.HighScores;

                HudCanvas.enabled = false;
                MenuCanvas.enabled = false;
                HighScoresCanvas.enabled = true;

                myBucket.SetActive(false);

                UpdateHighScores();

                break;
            default:
                Debug.Log("Unknown GameState enum in GameManager.cs, Utility Methods, ChangeGameState, switch");
                break;
        }
    }

    public void UpdateHighScores()
    {
        myScoreText.GetComponent<ScoreManager>().RefreshHighScores();
    }
}
