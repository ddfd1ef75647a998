using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{

    /// <summary>
    /// Static so pickups can add to it without a reference. It is shared by every ScoreManager.
    /// </summary>
    public static int score;

    public DataManager myDataManager;

    public Text myHighScoreText;

    private Text curScoreText;

    public Text myCurrentScoreText; //text field of gameObject thats a child of score manager

    string highScoreConcanter = null;

    void Awake()
    {
        Initialize();
    }

    // Update is called once per frame
    void Update()
    {

        curScoreText.text = "Score: " + score;
    }

    public void Initialize()
    {
        curScoreText = myCurrentScoreText;
        score = 0;
    }

    public void RefreshHighScores()
    {
        //take current score as input and check against saved scores
        //if this score is higher ill just swap their places

        int tempScore = score;

        // Each entry lower than the carried score is swapped with it, so displaced entries shift
        // down. For example [50,30,10] with 40 becomes [50,40,30] and 10 drops off. Ties do not
        // displace.
        for (int i = 0; i < myDataManager.myData.highScores.Length; i++)
        {

            if (tempScore > myDataManager.myData.highScores[i])
            {
                int secondTempScore = myDataManager.myData.highScores[i];
                myDataManager.myData.highScores[i] = tempScore;
                tempScore = secondTempScore;
            }
        }

        highScoreConcanter = null;
        // Joined with newlines and no trailing newline.
        for (int i = 0; i < myDataManager.myData.highScores.Length; i++)
        {
            if (i != myDataManager.myData.highScores.Length - 1)
                highScoreConcanter += (myDataManager.myData.highScores[i].ToString() + "\n");
            else
                highScoreConcanter += (myDataManager.myData.highScores[i].ToString());
        }

        myHighScoreText.text = highScoreConcanter;
        // Zeroing here means a second call cannot insert the same score again.
        score = 0; //set score back to 0

    }

    public string GetHighScore()
    {
        // Index 0 holds the highest score because the table is kept descending.
        return myDataManager.myData.highScores[0].ToString();
    }
}
