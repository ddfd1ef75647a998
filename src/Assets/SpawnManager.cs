/*
 * Keeps pools of pre-built screws, bolts and nuts and activates one at a random x near the top at
 * intervals. Update starts SpawnCoroutine once spawnTime has passed. The coroutine rolls 1-99,
 * passes the roll to SpawnLogic, schedules the next spawn and recomputes spawnRate from myLevel,
 * which LevelManager and GameManager set. SpawnLogic picks the item type from the roll and reuses
 * the first inactive entry in that pool; if the pool is full, that tick spawns nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnManager : MonoBehaviour
{

    //Prefab objects for bolts, nuts, and screws
    public GameObject Screw;

    public GameObject Bolt;

    public GameObject Nut;

    public Camera myCamera;

    //1,100 random range
    public int maxScrewRange = 10;
    /// <summary>
    /// Against the 1-99 roll, screws get 10 values (1-10), bolts 45 (11-55) and nuts 44 (56-99).
    /// </summary>
    public int maxBoltRange = 55;
    //bolts = 10-55 = 45% of total, first variant makes bolts most common
    public int maxNutRange = 100;
    //nuts = 55-100

    public int myRandom;

    /// <summary>
    /// Creation point for pooled copies before their first spawn.
    /// </summary>
    public Vector3 PoolLocation = new Vector3(5f, 5f, 5f);

    //boundaries
    private Vector3 ScreenLeft;
    /// <summary>
    /// Captured once in Awake, so a later camera move or resize does not change the spawn band.
    /// </summary>
    private Vector3 ScreenRight;


    /// <summary>
    /// Seconds to the next spawn. It is used for scheduling before it is recomputed, so each new
    /// rate takes effect one spawn later.
    /// </summary>
    public float spawnRate = 2.5f;
    public float spawnTime;

    /// <summary>
    /// Stays at 10 until LevelManager or GameManager overwrite it; (10 - 10) / 3.6 is 0, which is
    /// clamped to 0.2 s.
    /// </summary>
    public float myLevel = 10;
    public float variant1 = 10;
    public float variant2 = 3.6f;

    /// <summary>
    /// Array sizes cap how many of each type can be active at once: 12 here.
    /// </summary>
    public GameObject[] myBoltPool = new GameObject[12];
    public GameObject[] myNutPool = new GameObject[12];
    public GameObject[] myScrewPool = new GameObject[12];

    void Awake()
    {

        //get boundaries based off screen
        ScreenLeft = myCamera.ScreenToWorldPoint(new Vector3(0, 0, 0));
        ScreenRight = myCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));

        BuildPool();

    }

    // Update is called once per frame
    void Update()
    {

        //if its time to spawn
        if (spawnTime < Time.time)
        {
            // StartCoroutine runs SpawnCoroutine at once up to its yield, so spawnTime moves
            // forward in this same frame and only one spawn starts per frame.
            StartCoroutine(SpawnCoroutine());
        }
    }


    public int iEnumCount = 0;
    void SpawnLogic(int RR)
    {
        iEnumCount++;

        //world space position
        Vector3 newPosition = new Vector3(0, 0, 0);

        // Keeps spawned items 0.45 world units in from each screen edge.
        float tmpX = UnityEngine.Random.Range(ScreenLeft.x + 0.45f, ScreenRight.x - 0.45f);

        newPosition = new Vector3(tmpX, 6f, 0);

        if (RR <= maxScrewRange)
        {
            for (int i = 0; i < myScrewPool.Length; i++)
            {
                if (myScrewPool[i].activeInHierarchy == false)
                {
                    myScrewPool[i].transform.position = newPosition;
                    // Child 0 is placed on the root position too, so it starts aligned with the
                    // new spawn point.
                    myScrewPool[i].transform.GetChild(0).position = myScrewPool[i].transform.position;
                    myScrewPool[i].SetActive(true);
                    break;
                }

            }
        }

        else if (RR > maxScrewRange && RR <= maxBoltRange)
        {
            for (int i = 0; i < myBoltPool.Length; i++)
            {
                if (myBoltPool[i].activeInHierarchy == false)
                {
                    myBoltPool[i].transform.position = newPosition;
                    myBoltPool[i].transform.GetChild(0).position = myBoltPool[i].transform.position;
                    myBoltPool[i].SetActive(true);
                    // RandomMe rerolls color and score on every reuse; otherwise a recycled bolt
                    // would keep its last look and value.
                    myBoltPool[i].GetComponentInChildren<Bolts>().RandomMe();
                    break;
                }

            }
        }

        else if (RR > maxBoltRange && RR <= maxNutRange)
        {
            for (int i = 0; i < myNutPool.Length; i++)
            {
                if (myNutPool[i].activeInHierarchy == false)
                {
                    myNutPool[i].transform.position = newPosition;
                    myNutPool[i].transform.GetChild(0).position = myNutPool[i].transform.position;
                    myNutPool[i].SetActive(true);
                    myNutPool[i].GetComponentInChildren<Nuts>().RandomMe();
                    break;
                }

            }
        }
        else
        {
            // Bolt fallback for a roll above maxNutRange, which the defaults never produce.
            for (int i = 0; i < myBoltPool.Length; i++)
            {
                if (myBoltPool[i].activeInHierarchy == false)
                {
                    myBoltPool[i].transform.position = newPosition;
                    myBoltPool[i].transform.GetChild(0).position = myBoltPool[i].transform.position;
                    myBoltPool[i].SetActive(true);
                    myBoltPool[i].GetComponent<Bolts>().RandomMe();
                    break;
                }

            }
        }


    }

    void BuildPool()
    {

        //instantiate a pool of each type of object

        for (int i = 0; i < myBoltPool.Length; i++)
        {
            // One loop fills all three pools using the bolt pool's length, so the nut and screw
            // arrays must be at least as long. Each copy is parented here and deactivated so that
            // it counts as free.
            myBoltPool[i] = Instantiate(Bolt, PoolLocation, Quaternion.identity);
            myBoltPool[i].transform.parent = gameObject.transform;
            myBoltPool[i].SetActive(false);

            myNutPool[i] = Instantiate(Nut, PoolLocation, Quaternion.identity);
            myNutPool[i].transform.parent = gameObject.transform;
            myNutPool[i].SetActive(false);

            myScrewPool[i] = Instantiate(Screw, PoolLocation, Quaternion.identity);
            myScrewPool[i].transform.parent = gameObject.transform;
            myScrewPool[i].SetActive(false);

        }
    }

    IEnumerator SpawnCoroutine()
    {
        // Integer Range excludes 100, so the roll is 1-99.
        myRandom = Random.Range(1, 100);
        SpawnLogic(myRandom);
        // Uses the rate from the previous spawn; the value computed below applies to the spawn
        // after this one.
        spawnTime = Time.time + spawnRate;
        //set rate of spawn
        //higher level = higher unstable value = quicker spawn rate
        spawnRate = (variant1 - myLevel) / variant2;
        Debug.Log(spawnRate);
        // Keeps the interval between 0.2 and 99 s. Level 1 gives (10 - 1) / 3.6 = 2.5 s, level 5
        // about 1.39 s, and level 10 or higher gives zero or less, so 0.2 s.
        spawnRate = Mathf.Clamp(spawnRate, 0.2f, 99f);

        yield return new WaitForSeconds(spawnRate);
    }

}
