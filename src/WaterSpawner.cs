/*
 * Spawns scrolling water segments and tracks them in waters. The speed is written to the prefab
 * before Instantiate, so each copy starts with the current value. Update recomputes that speed
 * from the CarSpawner level on this object, 200 per level.
 */
using System.Collections.Generic;
using UnityEngine;

public class WaterSpawner : MonoBehaviour
{
    public GameObject water;
    public bool freeze = false;

    public List<GameObject> waters;

    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        water.GetComponent<Water>().speed = speed;
        GameObject waterObj = Instantiate(water, new Vector3(345, -3.7f, -0.4f), Quaternion.identity);
        waters.Add(waterObj);
    }
    public void spawnWater()
    {
        water.GetComponent<Water>().speed = speed;
        GameObject waterObj = Instantiate(water, new Vector3(590, -3.7f, -0.4f), Quaternion.identity);
        waters.Add(waterObj);
    }
    // Update is called once per frame
    void Update()
    {
        float lvl;
        // Levels 6 and above lose half a level. Level 6 gives 5.5, so the speed is 1100. Level 5
        // stays at 5, so the speed is 1000.
        if(gameObject.GetComponent<CarSpawner>().level - 5 >= 1)
        {
            lvl = gameObject.GetComponent<CarSpawner>().level - 0.5f;
        }
        else
        {
            lvl = gameObject.GetComponent<CarSpawner>().level;
        }
        speed = lvl * 200;
    }
}
