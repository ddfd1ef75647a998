using UnityEngine;

/// <summary>
/// Empty behaviour: attaching it adds nothing at runtime.
/// </summary>
public class ClassName : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {

    }
}
