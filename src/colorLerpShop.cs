/*
 * Fades a set of materials and UI Image or Text objects from red toward a color picked by name.
 * lerp sets the target and restarts a shared time value. Update then adds to that time each frame
 * and blends every object's current color toward the target until time reaches 1. Calling lerp
 * again with the same name does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class colorLerpShop : MonoBehaviour
{
    public Color yellow;
    public Color purple;
    public Color blue;
    public Color red;
    public Color green;
    public Color white;
    public Color second;
    float time;
    bool start=false;
    public string colorChosenText;
    public List<GameObject> objects;
    public List<Material> mats;

    // Start is called before the first frame update
    void Start()
    {
        foreach(Material mat in mats)
        {
            mat.color = red;
        }
        foreach(GameObject obj in objects)
        {
            // An object with both an Image and a Text gets only its Image recolored. Objects with
            // neither are skipped.
            if (obj.GetComponent<UnityEngine.UI.Image>() != null)
            {
                obj.GetComponent<UnityEngine.UI.Image>().color = red;
            }
            else if (obj.GetComponent<UnityEngine.UI.Text>() != null)
            {
                obj.GetComponent<UnityEngine.UI.Text>().color = red;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!start)
            return;
        
        if (time < 1f)
        {
            // The step is per frame, so a fade lasts about 1000 frames. Each blend starts from the
            // current color: at t 0.001 it moves 0.1% of the remaining gap, and later frames move
            // larger fractions.
            time += 0.001f;
            foreach (Material mat in mats)
            {
                mat.color = Color.Lerp(mat.color, second, time);
            }
            foreach (GameObject obj in objects)
            {
                if (obj.GetComponent<UnityEngine.UI.Image>() != null)
                {
                    obj.GetComponent<UnityEngine.UI.Image>().color = Color.Lerp(obj.GetComponent<UnityEngine.UI.Image>().color, second, time);
                }
                else if (obj.GetComponent<UnityEngine.UI.Text>() != null)
                {
                    obj.GetComponent<UnityEngine.UI.Text>().color = Color.Lerp(obj.GetComponent<UnityEngine.UI.Text>().color, second, time);
                }
            }
        }
        else
        {
            // start is true here, so this stops the fade until lerp runs again.
            start = !start;
        }
    }

    public void lerp(string c)
    {
        if (c == colorChosenText)
        {
            return;
        }
        colorChosenText = c;
        time = 0f;
        start = true;
        second = colorByString(c);
    }

    Color colorByString(string c)
    {
        switch (c)
        {
            case "yellow":
                return yellow;
            case "purple":
                return purple;
            case "blue":
                return blue;
            case "green":
                return green;
            case "red":
                return red;
            case "white":
                return white;
        }
        // Any other name gives transparent black as the target.
        return new Color();
    }
}
