/*
 * Drives one pooled falling nut and works like the bolt. On waking or respawning it rolls a random
 * sprite and score value, it adds that value to the static score once per fall, and it goes back
 * to the pool by deactivating. SpawnManager activates it and calls RandomMe, and CollisionManager
 * sends AddScore and ResetMe to it by name. canScore links those calls: AddScore clears it and
 * only ResetMe sets it again.
 */
using UnityEngine;

public class Nuts : MonoBehaviour
{

    public int ScoreValue;
    public int stuckCount;
    /// <summary>
    /// The reset comes when stuckCount exceeds this, so with 50 it happens on the 51st unbroken
    /// frame above Screen.height.
    /// </summary>
    public int stuckLimit = 50;
    public GameObject SpriteObject;
    public SpriteRenderer mySprite;
    public Sprite BlueNut;
    public Sprite PurpleNut;
    public Sprite GreenNut;
    public Sprite OrangeNut;

    /// <summary>
    /// Cumulative bounds on a 1-99 roll: 1-40 blue, 41-70 purple, 71-90 green and 91-99 orange.
    /// Keep them ascending, or later bands become empty.
    /// </summary>
    public int maxBlueRange = 40;
    public int maxPurpleRange = 70;
    public int maxGreenRange = 90;
    public int maxOrangeRange = 100;
    public int BlueValue = 10;
    public int PurpleValue = 20;
    public int GreenValue = 50;
    public int OrangeValue = 100;

    /// <summary>
    /// Written only by SetColor; a random pick from RandomMe leaves it unchanged.
    /// </summary>
    public int nutColor;

    private int myRandom;
    private int myRandom2;

    public bool canScore = true;

    /// <summary>
    /// Position that ResetMe parks the nut at before deactivating.
    /// </summary>
    private Vector3 basePosition = new Vector3(0.0f, 6f, 0.0f);

    void Awake()
    {
        // Gives the first look when the pooled copy is created; later spawns reroll through
        // SpawnManager's call to RandomMe.
        RandomMe();
    }

    // Update is called once per frame
    void Update()
    {



        //reset me if i fall off the screen
        if (transform.position.y < Screen.height / -2 || transform.position.y >= 20f)
        {
            // The lower bound is integer pixels, e.g. 1080 / -2 = -540, compared with world y; y
            // of 20 or more also resets.
            ResetMe();
        }

        //reset me if im stuck
        if (transform.position.y > Screen.height)
        {
            // Any frame at or below Screen.height clears the count, so only consecutive frames
            // lead to a reset.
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
        if (canScore)
        {
            ScoreManager.score = ScoreManager.score + ScoreValue;
            // Stops repeated contacts before ResetMe from scoring the same fall twice.
            canScore = false;
        }
    }

    void SubtractScore()
    {
    }


    public void RandomMe()
    {

        mySprite = SpriteObject.GetComponent<SpriteRenderer>();

        // Integer range 0-359, and because Rotate is relative it adds to the current angle.
        float randomRotation = Random.Range(0, 360);
        transform.Rotate(0, 0, randomRotation);

        // The upper bound is excluded, giving 1-99; a roll beyond every bound would keep the old
        // sprite and value.
        myRandom = Random.Range(1, 100);
        if (myRandom <= maxBlueRange)
        {
            mySprite.sprite = BlueNut;
            ScoreValue = BlueValue;
        }
        else if (myRandom > maxBlueRange && myRandom <= maxPurpleRange)
        {
            mySprite.sprite = PurpleNut;
            ScoreValue = PurpleValue;
        }
        else if (myRandom > maxPurpleRange && myRandom <= maxGreenRange)
        {
            mySprite.sprite = GreenNut;
            ScoreValue = GreenValue;
        }
        else if (myRandom > maxGreenRange && myRandom <= maxOrangeRange)
        {
            mySprite.sprite = OrangeNut;
            ScoreValue = OrangeValue;
        }
    }

    /// <summary>
    /// Sets the look directly: 0 blue, 1 purple, 2 green, 3 orange. Other values only set nutColor.
    /// </summary>
    public void SetColor(int Color)
    {
        mySprite = SpriteObject.GetComponent<SpriteRenderer>();
        nutColor = Color;
        switch (Color)
        {
            case 0:
                mySprite.sprite = BlueNut;
                ScoreValue = BlueValue;
                break;
            case 1:
                mySprite.sprite = PurpleNut;
                ScoreValue = PurpleValue;
                break;
            case 2:
                mySprite.sprite = GreenNut;
                ScoreValue = GreenValue;
                break;
            case 3:
                mySprite.sprite = OrangeNut;
                ScoreValue = OrangeValue;
                break;
        }
    }

    /// <summary>
    /// Adds a relative turn about z.
    /// </summary>
    public void SetRotation(int Rotation)
    {
        transform.Rotate(0, 0, Rotation);
    }

    /// <summary>
    /// Resets position, stuck count, score latch and motion so that the next fall starts clean.
    /// </summary>
    public void ResetMe()
    {
        //reset position
        transform.position = basePosition;
        //deactivate
        gameObject.SetActive(false);
        //reset stuck counter
        stuckCount = 0;
        canScore = true;
        //reset momentum
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        // Clearing spin too stops leftover rotation carrying into the next spawn.
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
    }
}
