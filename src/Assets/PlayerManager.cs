/*
 * Moves the catcher sideways toward the player's finger or pointer with physics forces. Update
 * reads touches into a world-space target and a direction, using a 0.1 deadband, and clamps the
 * position. FixedUpdate replaces the target x with the mouse position and calls MoveMe. For 0.8 s
 * after a touch begins, MoveMe pushes by direction and speed; after that it applies a fixed push
 * toward the target and zeroes velocity once within 0.5. StayStill is the shared stop: it clears
 * velocity and direction and sets the target to the current position.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public float myXDirection;

    public float mySpeed;

    public float myXMomentum;

    public float myXtraMomentum;

    public float myVelocity;

    private Vector3 currentScreenTouchPosition = Vector3.zero;

    public Camera myCamera;

    float touchTime;

    void Start()
    {
        //if no camera specified default to actual main camera
        if (myCamera == null)
        {
            myCamera = Camera.main;
        }
    }

    // Update is called once per frame
    void Update()
    {

        //touch position
        if (Input.touches.Length > 0)
        {

            // With several active touches, the last one in the list wins the target.
            for (int i = 0; i < Input.touchCount; i++)
            {

                if (Input.GetTouch(i).phase == TouchPhase.Began ||
                    Input.GetTouch(i).phase == TouchPhase.Moved ||
                    Input.GetTouch(i).phase == TouchPhase.Stationary)
                {

                    currentScreenTouchPosition = myCamera.ScreenToWorldPoint(Input.GetTouch(i).position);
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        touchTime = Time.time;
                    }
                }
            }
        }

        else
        {
            // With no touch the target collapses onto the player, but FixedUpdate still replaces
            // its x with the mouse position.
            StayStill();
        }
        //
        if (currentScreenTouchPosition.x > gameObject.transform.position.x + 0.1f ||
            currentScreenTouchPosition.x < gameObject.transform.position.x - 0.1f)
        {
            // we are touching screen and player is not where we are touching
            if (currentScreenTouchPosition.x > gameObject.transform.position.x)
            {
                myXDirection = 1.0f;
            }
            else if (currentScreenTouchPosition.x < gameObject.transform.position.x)
            {
                myXDirection = -1.0f;
            }
            else
            {
                StayStill();
            }
        }
        else
        {
            StayStill();
        }

        // STAYS WITHIN X BOUNDARIES
        if (transform.position.x <= -6.5f || transform.position.x >= 6.5f)
        {

            // Runs only past ±6.5 but clamps to ±7, so positions between 6.5 and 7 stay as they
            // are and anything beyond is pulled back to 7.
            float xPos = Mathf.Clamp(transform.position.x, -7f, 7f);
            transform.position = new Vector3(xPos, transform.position.y, transform.position.z);

        }

    }

    void FixedUpdate()
    {
        currentScreenTouchPosition.x = myCamera.ScreenToWorldPoint(Input.mousePosition).x;
        MoveMe();
    }

    void StayStill()
    {
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        myXDirection = 0.0f;
        currentScreenTouchPosition = transform.position;
    }

    //velocity lock stuff STILL WORKS
    void MoveMe()
    {
        // Example: a touch began at 3.0 s. At 3.5 s the direction force applies, and at 4.0 s the
        // 0.5-threshold branches take over.
        if (Time.time - touchTime <= 0.8)
        {
            // Inside FixedUpdate, deltaTime is the fixed physics step.
            myXMomentum = myXDirection * mySpeed * Time.deltaTime;
            GetComponent<Rigidbody>().AddForce(myXMomentum, 0.0f, 0.0f);
        }
        else if (currentScreenTouchPosition.x - transform.position.x > 0.5)
        {
            GetComponent<Rigidbody>().AddForce(myVelocity, 0, 0);
        }
        else if (currentScreenTouchPosition.x - transform.position.x < -0.5)
        {
            GetComponent<Rigidbody>().AddForce(myVelocity * -1, 0, 0);
        }
        else
        {
            // Zeroing velocity stops the catcher at once inside the 0.5 band instead of letting it
            // coast.
            GetComponent<Rigidbody>().AddForce(0f, 0, 0); //disable momentum
            GetComponent<Rigidbody>().velocity = new Vector3(0f, 0, 0);
        }

    }
}
