/*
 * Drives one pooled falling bolt. When woken or respawned it picks a random sprite and score
 * value, it adds that value to the shared static score once per fall, and it returns itself to the
 * pool by deactivating. SpawnManager activates it and calls RandomMe, and CollisionManager reaches
 * AddScore and ResetMe by SendMessage on the collider's parent. canScore is the latch between
 * those calls: AddScore clears it and only ResetMe sets it again. Update also resets the bolt
 * whenever it leaves a vertical band.
 */
using UnityEngine;

public class Bolts : MonoBehaviour
{

    public int ScoreValue;
    public int stuckCount;
    /// <summary>
    /// Consecutive frames above Screen.height that are tolerated; the test is stuckCount &gt;
    /// stuckLimit, so with 50 the reset happens on the 51st frame.
    /// </summary>
    public int stuckLimit = 50;
    public GameObject SpriteObject;
    public SpriteRenderer mySprite;
    public Sprite BlueBolt;
    public Sprite PurpleBolt;
    public Sprite GreenBolt;
    public Sprite OrangeBolt;

    /// <summary>
    /// Cumulative upper bounds for the roll in RandomMe, not band widths: with a roll of 1-99 they
    /// give 1-40 blue, 41-70 purple, 71-90 green and 91-99 orange. They must stay ascending or the
    /// later bands become empty.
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
    /// Only SetColor writes this; RandomMe leaves it unchanged, so after a random pick it need not
    /// match the sprite.
    /// </summary>
    public int boltColor;

    private int myRandom;
    private int myRandom2;

    public bool canScore = true;

    /// <summary>
    /// Park spot that ResetMe moves the bolt to before deactivating it.
    /// </summary>
    private Vector3 basePosition = new Vector3(0.0f, 6f, 0.0f);

    void Awake()
    {
        // Runs once when the pooled copy is created; later respawns get a new look from
        // SpawnManager's call to RandomMe instead.
        RandomMe();
    }

    // Update is called once per frame
    void Update()
    {

        

        //reset me if i fall off the screen
        if (transform.position.y < Screen.height / -2 || transform.position.y >= 20f)
        {
            // Screen.height / -2 is integer division of a pixel count, e.g. 1080 gives -540, and
            // it is compared with world-space y; anything at y 20 or above is also reset.
            ResetMe();
        }

        //reset me if im stuck
        if (transform.position.y > Screen.height)
        {
            // Counts consecutive frames only, because any frame at or below Screen.height clears
            // it, so only an unbroken run triggers the reset.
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
            // Latch so that repeated trigger contacts before ResetMe score at most once per fall.
            canScore = false;
        }
    }

    void SubtractScore()
    {
    }


    public void RandomMe()
    {
        
        mySprite = SpriteObject.GetComponent<SpriteRenderer>();

        // Integer Random.Range gives 0-359, and Rotate is relative, so this adds to whatever
        // rotation the bolt already has.
        float randomRotation = Random.Range(0, 360);
        transform.Rotate(0, 0, randomRotation);

        // Integer Random.Range excludes the upper bound, so the roll is 1-99. A roll above every
        // bound would keep the previous sprite and ScoreValue.
        myRandom = Random.Range(1, 100);
        if (myRandom <= maxBlueRange)
        {
            mySprite.sprite = BlueBolt;
            ScoreValue = BlueValue;
        }
        else if (myRandom > maxBlueRange && myRandom <= maxPurpleRange)
        {
            mySprite.sprite = PurpleBolt;
            ScoreValue = PurpleValue;
        }
        else if (myRandom > maxPurpleRange && myRandom <= maxGreenRange)
        {
            mySprite.sprite = GreenBolt;
            ScoreValue = GreenValue;
        }
        else if (myRandom > maxGreenRange && myRandom <= maxOrangeRange)
        {
            mySprite.sprite = OrangeBolt;
            ScoreValue = OrangeValue;
        }
    }

    /// <summary>
    /// Fixed alternative to RandomMe: 0 is blue, 1 purple, 2 green and 3 orange. Any other value is
    /// stored in boltColor but keeps the current sprite and ScoreValue.
    /// </summary>
    public void SetColor(int Color)
    {
        mySprite = SpriteObject.GetComponent<SpriteRenderer>();
        boltColor = Color;
        switch (Color)
        {
            case 0:
                mySprite.sprite = BlueBolt;
                ScoreValue = BlueValue;
                break;
            case 1:
                mySprite.sprite = PurpleBolt;
                ScoreValue = PurpleValue;
                break;
            case 2:
                mySprite.sprite = GreenBolt;
                ScoreValue = GreenValue;
                break;
            case 3:
                mySprite.sprite = OrangeBolt;
                ScoreValue = OrangeValue;
                break;
        }
    }

    /// <summary>
    /// Relative turn about z, added to the current rotation.
    /// </summary>
    public void SetRotation(int Rotation)
    {
        transform.Rotate(0, 0, Rotation);
    }

    /// <summary>
    /// Clears everything the next fall would otherwise inherit: position, stuck count, scoring
    /// latch and rigidbody motion.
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
        // Zeroing angular velocity as well keeps the next fall from starting with leftover spin.
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
    }
}
