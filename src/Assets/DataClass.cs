/*
 * Asset holding ten high-score slots, which ScoreManager keeps in descending order.
 */
using UnityEngine;

[System.Serializable]

public class DataClass : ScriptableObject
{
    public int[] highScores = new int[10];

}
