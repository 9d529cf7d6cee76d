/*
 * Swaps this object's mesh, box collider size and scale to match the bike stored under the
 * PlayerPrefs key "selected". Start fills a float-keyed table with five bike entries, and Update
 * applies one only when the saved value changes. Each saved selection must equal one of the five
 * keys exactly, or the dictionary lookup throws KeyNotFoundException.
 */
using System.Collections.Generic;
using UnityEngine;

public class BikeChanger : MonoBehaviour
{
    public struct bikeData {
        public Vector3 scale;
        public Vector3 collider;
        public Mesh mesh;
    }

    public Mesh bike1;
    public Mesh bike2;
    public Mesh bike3;
    public Mesh bike4;
    public Mesh bike5;
    public float current;
    public Dictionary<float,bikeData> bikes = new Dictionary<float, bikeData>();
    /// <summary>
    /// bikeData is a struct, so each bikes.Add stores a copy. Start can then overwrite this one
    /// field for the next bike without changing earlier entries.
    /// </summary>
    public bikeData bike = new bikeData();

    // Start is called before the first frame update
    void Start()
    {
        bike.scale = new Vector3(0.9766247f, 0.9766247f, 0.9766247f);
        bike.mesh = this.bike1;
        bike.collider = new Vector3(1.86f, 8.644288f, 4.83159f);
        bikes.Add(-36.5f,bike);
        bike.scale = new Vector3(1.199947f, 1.199947f, 1.199947f);
        bike.mesh = this.bike2;
        bike.collider = new Vector3(1.28f, 6.81f, 4.83159f);
        bikes.Add(-68.2f, bike);
        bike.scale = new Vector3(0.9959561f, 0.9959561f, 0.9959561f);
        bike.mesh = this.bike3;
        bike.collider = new Vector3(1.28f, 7.81f, 4.83159f);
        bikes.Add(-100.0f, bike);
        bike.scale = new Vector3(2.7797f, 2.7797f, 2.7797f);
        bike.mesh = this.bike4;
        bike.collider = new Vector3(-0.56f, 4.09f, 2.94f);
        bikes.Add(-132.0f, bike);
        bike.scale = new Vector3(1.222337f, 1.222337f, 1.222337f);
        bike.mesh = this.bike5;
        bike.collider = new Vector3(1.28f, 7.81f, 4.83159f);
        bikes.Add(-164.0f, bike);

    }

    // Update is called once per frame
    void Update()
    {
        // current starts at 0 and GetFloat returns 0 for a missing key, so with no saved selection
        // this returns every frame and nothing is applied.
        if (current == PlayerPrefs.GetFloat("selected"))
        {
            return;
        }
        current = PlayerPrefs.GetFloat("selected");
        this.transform.GetComponent<BoxCollider>().size = bikes[current].collider;
        this.transform.GetComponent<MeshFilter>().mesh = bikes[current].mesh;
        this.transform.GetComponent<RectTransform>().localScale = this.bikes[current].scale;
    }
}
