/*
 * Exposes the high-score asset through a static Instance set in Awake; the last instance to wake
 * wins.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{

    public static DataManager Instance;

    public DataClass myData;

    private void Awake()
    {
        Instance = this;
    }

    private void OnDrawGizmos()
    {
    }

}
