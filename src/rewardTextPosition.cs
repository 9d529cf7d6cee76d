/*
 * Writes a given string into the Text on its own object.
 */
using UnityEngine;
using UnityEngine.UI;

public class rewardTextPosition : MonoBehaviour
{
    public void setText(string text)
    {
        GetComponent<Text>().text = text;
    }
}
