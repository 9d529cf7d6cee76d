/*
 * Each frame copies ColorLerp's target color, not its current blended color, onto each listed
 * Image or Text. It skips objects named "highscore" and can force the alpha to opacity. With
 * modifyColor off, each object keeps its own color and only the alpha changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Colorizer : MonoBehaviour
{
    public List<GameObject> items;
    public ColorLerp color;
    public bool modifyColor = true;
    public bool modifyOpacity = true;
    public float opacity = 1;
    // Update is called once per frame
    void Update()
    {
        foreach (GameObject o in items)
        {
            if (o.GetComponent<Image>() != null)
            {
                Color c;
                // Objects named "highscore" keep their own color but still take the opacity.
                if (modifyColor && o.name != "highscore")
                {
                    c = color.second;
                } else
                {
                    c = o.GetComponent<Image>().color;
                }
                if (modifyOpacity)
                {
                    c.a = opacity;
                }
                o.GetComponent<Image>().color = c;
            }
            else
             if (o.GetComponent<Text>() != null)
            {
                Color c;
                if (modifyColor && o.name != "highscore")
                {
                    c = color.second;
                }
                else
                {
                    c = o.GetComponent<Text>().color;
                }
                if (modifyOpacity)
                {
                    c.a = opacity;
                }
                o.GetComponent<Text>().color = c;
            }
        }
    }
}
