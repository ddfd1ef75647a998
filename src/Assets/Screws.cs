/*
 * Drives one pooled falling screw that has a single sprite and a score of 10. Unlike bolts and
 * nuts it has no scoring latch, so every AddScore message adds again, and SubtractScore removes
 * the same amount. Update's off-band and stuck checks and the hand-back in ResetMe work as they do
 * for the other falling items.
 */
using UnityEngine;

public class Screws : MonoBehaviour
{

    public int ScoreValue = 10;
    public int stuckCount;
    public int stuckLimit = 50;
    public GameObject SpriteObject;
    public SpriteRenderer mySprite;
    public Sprite RedScrew;


    private Vector3 basePosition = new Vector3(0.0f, 6f, 0.0f);

    private int myRandom;
    private int myRandom2;

    void Awake()
    {

        mySprite = SpriteObject.GetComponent<SpriteRenderer>();
        mySprite.sprite = RedScrew;

        // Rotation is set only in Awake, so a reused screw keeps the orientation it ended its last
        // fall with.
        float randomRotation = Random.Range(0, 360);
        transform.Rotate(0, 0, randomRotation);

    }

    // Update is called once per frame
    void Update()
    {



        //reset me if i fall off the screen
        if (transform.position.y < Screen.height / -2 || transform.position.y >= 20f)
        {
            // Screen.height / -2 is an integer pixel count, e.g. -540 at 1080, compared with world
            // y.
            ResetMe();
        }

        //reset me if im stuck
        if (transform.position.y > Screen.height)
        {
            stuckCount++;
        }
        else
        {
            stuckCount = 0;
        }

        if (stuckCount > stuckLimit)
        {
            ResetMe();
        }


    }

    void AddScore()
    {
        // No canScore check here: each trigger contact that sends AddScore adds 10 again.
        ScoreManager.score = ScoreManager.score + ScoreValue;
    }

    void SubtractScore()
    {
        ScoreManager.score = ScoreManager.score - ScoreValue;
    }

    public void SetRotation(int Rotation)
    {
        transform.Rotate(0, 0, Rotation);
    }

    /// <summary>
    /// Deactivates and parks the screw, and it clears stuck count and motion. No latch needs
    /// rearming.
    /// </summary>
    public void ResetMe()
    {
        //reset position
        transform.position = basePosition;
        //deactivate
        gameObject.SetActive(false);
        //reset stuck counter
        stuckCount = 0;
        //reset momentum
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
    }
}
