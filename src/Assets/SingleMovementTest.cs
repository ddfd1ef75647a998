using UnityEngine;

/// <summary>
/// Pushes toward the mouse x when it is more than 0.5 units away, and stops inside that band.
/// </summary>
public class SingleMovementTest : MonoBehaviour
{
    public Camera myCamera;

    public Vector3 myStartPosition;

    public float myVelocity;

    // Use this for initialization
    void Start()
    {
        //if no camera specified default to actual main camera
        if (myCamera == null)
        {
            myCamera = Camera.main;
        }

        myStartPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {
        Vector3 mousePosition = myCamera.ScreenToWorldPoint(Input.mousePosition);

        // The 0.5 band on each side matches MoveMe in PlayerManager.
        if (mousePosition.x - transform.position.x > 0.5)
        {
            GetComponent<Rigidbody>().AddForce(myVelocity, 0, 0);
        }
        else if (mousePosition.x - transform.position.x < -0.5)
        {
            GetComponent<Rigidbody>().AddForce(myVelocity * -1, 0, 0);
        }
        else
        {
            // A zero force adds nothing. Only the velocity reset actually stops the body.
            GetComponent<Rigidbody>().AddForce(0f, 0, 0); //disable momentum
            GetComponent<Rigidbody>().velocity = new Vector3(0f, 0, 0);
        }

    }
}
