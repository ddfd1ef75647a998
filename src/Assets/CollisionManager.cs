/*
 * Handles trigger contacts for the catcher and the ground. The bucket forwards a good egg to its
 * parent's AddScore and takes one health point for a bad egg. Every contact, whatever its tags,
 * then resets the entering object's parent back into the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CollisionManager : MonoBehaviour
{
    public GameObject HealthManager; 
    HealthManager myHealthManager; //passed in health manager

    void Awake()
    {
        myHealthManager = HealthManager.GetComponent<HealthManager>();
    }

    void OnTriggerEnter(Collider theCollision)
    {
        GameObject collisionGO = theCollision.gameObject;
        // Requires the entering collider to sit on a child object; a root object has no parent,
        // and this line would throw.
        GameObject collisionParent = theCollision.gameObject.transform.parent.gameObject;

        //if im a gobble bucket
        if (gameObject.tag == "Bucket")
        {
            //if im a good egg, add to score
            if (theCollision.tag == "GoodEgg")
            {
                // SendMessage reaches the private AddScore on Bolts or Nuts by name, and their
                // canScore latch stops a second count.
                theCollision.transform.parent.SendMessage("AddScore");
            }
            //if im a bad egg, take damage
            if (theCollision.tag == "BadEgg")
            {
                myHealthManager.TakeDamage(1);
            }
        }

        if (gameObject.tag == "Ground")
        {
            if (theCollision.tag == "GoodEgg")
            {
            }
            if (theCollision.tag == "BadEgg")
            {
            }
        }

        // StartCoroutine runs Deactivate up to its first yield at once, so ResetMe happens inside
        // this trigger call.
        StartCoroutine(Deactivate(collisionGO, collisionParent));

    }

    IEnumerator Deactivate(GameObject collisionGO, GameObject collisionParent)
    {
        collisionParent.SendMessage("ResetMe");
        yield return null;
    }

}
