/*
 * Spawns cars into three lanes at a rate and density that rise with level, and sometimes spawns a
 * powerup ahead of a car. InvokeRepeating raises level every 10 seconds, but only while spawning
 * is on, and freezeAllCars stops both spawning and all tracked cars.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarSpawner : MonoBehaviour
{
    public GameObject car;
    public GameObject powerup;
    public float time;
    public float level;
    public bool spawning = false;
    public LowPolyWater.PolyWater poly;
    private int lastPos;
    private int carAmount;
    public bool powerupMode;
    public List<GameObject> activeCars;
    private bool spawnNextRound = true;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("IncreaseLevel", 0, 10.0f);
        level = 1;
    }

    void SpawnCar(int pos,float d)
    {
        // The z positions of the three lanes, indexed by pos.
        float[] posArray = { -3.38f, 8.92f, -15.46f };
        Quaternion q = new Quaternion();
        q.eulerAngles = new Vector3(-90, 0, 90);
        car.transform.name = "car_" + carAmount.ToString();
        // Random.Range(0,30) with ints returns 0 to 29, so this is a 1-in-30 chance, never taken
        // in powerup mode. The powerup sits 40 units nearer on x and 4 units higher.
        if (Random.Range(0,30) == 1 && !this.powerupMode)
        {
            GameObject p = Instantiate(powerup, new Vector3((180 + d),-0.75f, posArray[pos]), Quaternion.identity);
            p.gameObject.transform.position += new Vector3(-40,4,0);
        }
        GameObject newCar = Instantiate(this.car, new Vector3((180+d), -0.75f, posArray[pos]), q);
        activeCars.Add(newCar);
        carAmount++;
    }

    public void freezeAllCars(bool b)
    {
        this.spawning = !b;
        foreach(GameObject e in this.activeCars)
        {
            e.GetComponent<Car>().freeze = b;
        }
    }
    // Update is called once per frame
    void Update()
    {
        float d;
        if (this.powerupMode)
        {
            // d is cars per second. At level 2 a car comes every 0.5 s, and in powerup mode at
            // level 2 every 1/3 s.
            d = (level * 1.5f);
        } else
        {
            d = level;
        }
        if (!this.spawning)
        {
            return;
        }
        if (time >= (1 / d))
        {
            int next = Random.Range(0, 3);
            // Redraws until the lane differs from the previous one, so two cars in a row never
            // share a lane.
            while (next == lastPos)
            {
                next = Random.Range(0, 3);
            }
            SpawnCar(next,0);
            lastPos = next;
            time = 0;
            // The chance of a second car is 20*d percent, for example 20% at level 1 and 64% at
            // the 3.2 cap. Its x offset is an integer from 1 to 14.
            if (Random.Range(0, 100) < 20*d)
            {
                if (!spawnNextRound)
                {
                    // After two paired rounds in a row, the wait for the next spawn grows by 0.5
                    // seconds.
                    time -= 0.5f;
                }
                while (next == lastPos )
                {
                    next = Random.Range(0, 3);
                }
                SpawnCar(next, Random.Range(1, 15));
                lastPos = next;
                spawnNextRound = false;
            }
            else
            {
                spawnNextRound = true;
            }
        }
        time += Time.deltaTime;
    }

    void IncreaseLevel()
    {
        if (!spawning)
        {
            return;
        }
        if (level < 3.2f)
        {
            level += 0.1f;
        }
    }
}
