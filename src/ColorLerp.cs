/*
 * Recolors materials, the score text and listed UI objects as score passes 3000, 6000, 9000, 12000
 * and 15000. lerp sets a target color and saves its name to PlayerPrefs "lastcolor", so the next
 * Start begins with it. Update then blends every target a little toward that color each frame
 * until the blend factor reaches 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ColorLerp : MonoBehaviour
{
    public Color yellow;
    public Color purple;
    public Color blue;
    public Color red;
    public Color green;
    public Color white;
    public Text scoreText;
    public Score score;
    public string witch;
    public Color second;
    private float time;
    private bool start = false;
    public string colorChosenText;
    private int thousand;
    public List<GameObject> objects;
    public List<Material> mats;
    private int lastScore;

    void Start()
    {
        // On first run the saved color is empty, so it defaults to "red".
        if(PlayerPrefs.GetString("lastcolor") == string.Empty)
        {
            PlayerPrefs.SetString("lastcolor","red");
        }
        foreach(Material m in mats)
        {
            m.color = colorByString(PlayerPrefs.GetString("lastcolor"));
            // scoreText is recolored here only when mats has at least one entry.
            scoreText.color = colorByString(PlayerPrefs.GetString("lastcolor"));
        }
        foreach (GameObject obj in objects)
        {
            if(obj.GetComponent<Image>() != null)
            {
                // An object with an Image is colored through it. A Text is used only when no Image
                // is present, and objects with neither are skipped.
                obj.GetComponent<Image>().color = colorByString(PlayerPrefs.GetString("lastcolor"));
            } else if(obj.GetComponent<Text>() != null)
            {
                obj.GetComponent<Text>().color = colorByString(PlayerPrefs.GetString("lastcolor"));
            }
        }
        second = colorByString(PlayerPrefs.GetString("lastcolor"));
    }


    void changeToRandomColor()
    {
        string s = PlayerPrefs.GetString("lastcolor");
        string c = s;
        // Draws from five colors until the result differs from the saved one. Red is never picked.
        while (c == s)
        {
            switch (Random.Range(0, 5))
            {
                case 0:
                    {
                        c = "white";
                        break;
                    }
                case 1:
                    {
                        c = "blue";
                        break;
                    }
                case 2:
                    {
                        c = "purple";
                        break;
                    }
                case 3:
                    {
                        c = "green";
                        break;
                    }
                case 4:
                    {
                        c = "yellow";
                        break;
                    }
            }
        }
        lerp(c);
    }
    void Update()
    {
        // Thresholds are checked from the highest down, and below 3000 nothing is requested. lerp
        // ignores a repeat of the current color, so calling it each frame starts a blend only when
        // the band changes.
        if(score.score > 15000)
        {
            lerp("white");
        } else
        if (score.score > 12000)
        {
            lerp("blue");
        }
        else
        if (score.score > 9000)
        {
            lerp("purple");
        }
        else
        if (score.score > 6000)
        {
            lerp("green");
        }
        else
        if (score.score > 3000)
        {
            lerp("yellow");
        }
        
        if (!start)
        {
            return;
        }
        
        if (time < 1)
        {
            // Each frame adds 0.0001 to the blend factor and blends from the already-moved color,
            // so progress speeds up. After 100 frames the factors sum to 0.505 and about 40% of
            // the gap is closed. Reaching 1 takes 10000 frames.
            time += 0.0001f;
            foreach (GameObject obj in objects)
            {
                if (obj.GetComponent<Image>() != null)
                {
                    obj.GetComponent<Image>().color = Color.Lerp(obj.GetComponent<Image>().color, second, time);
                }
                else if (obj.GetComponent<Text>() != null)
                {
                    obj.GetComponent<Text>().color = Color.Lerp(obj.GetComponent<Text>().color, second, time);
                }
            }
            foreach (Material m in mats)
            {
                m.color = Color.Lerp(m.color, second, time);
            }
            scoreText.color = Color.Lerp(scoreText.color, second, time);
        }
        else
        {
            // Once the factor reaches 1, start turns off until the next lerp call.
            start = !start;
        }

    }
    public void lerp(string c)
    {
        // colorChosenText holds the name of the last requested color, so repeated requests do
        // nothing.
        if(c == colorChosenText)
        {
            return;
        }
        colorChosenText = c;
        PlayerPrefs.SetString("lastcolor", c);
        time = 0;
        start = true;
        second = colorByString(c);
    }

    private Color colorByString(string c)
    {
        switch (c)
        {
            case "yellow":
                {
                    return yellow;
                }

            case "purple":
                {
                    return purple;
                }

            case "blue":
                {
                    return blue;
                }

            case "green":
                {
                    return green;
                }

            case "red":
                {
                    return red;
                }

            case "white":
                {
                    return white;
                }
        }
        // Unknown names return default Color, which is transparent black.
        return new Color();
    }
}
