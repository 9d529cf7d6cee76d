/*
 * Keeps the running score, which addScore raises by the points given.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    public int score;

    public void addScore(int points)
    {
        score += points;
    }
}
