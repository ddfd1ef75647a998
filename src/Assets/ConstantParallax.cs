/*
 * Scrolls a renderer's texture sideways by speed each frame and pulls the offset back by one once
 * it passes 1.0. The random start offset keeps several copies from moving in step.
 */
using UnityEngine;

public class ConstantParallax : MonoBehaviour
{

    public float speed;
    private float myPosition;
    public Camera myCamera;
    // Use this for initialization
    void Awake()
    {
        myPosition = Random.Range(0.0f, 1.0f);
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(myPosition, 0.0f);
    }

    // Update is called once per frame
    void Update()
    {
        myPosition += speed;
        if (myPosition > 1.0f)
        {
            myPosition--;
        }
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(myPosition, 0.0f);

    }
}
