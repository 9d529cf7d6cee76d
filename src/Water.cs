/*
 * Moves a water segment left each frame unless frozen. Past x -140 it asks the manager's
 * WaterSpawner for the next segment, once, guarded by called. Past x -420 it removes itself from
 * the spawner's list and is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class Water : MonoBehaviour
{
    public bool freeze;

    public float speed;
    public bool called;

    public GameObject manager;

    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.Find("Manager");
    }

    // Update is called once per frame
    void Update()
    {
        if (freeze)
        {
            return;
        }
        transform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
        if (transform.position.x < -140 && !called)
        {
            manager.GetComponent<WaterSpawner>().spawnWater();
            called = true;
        }
        if (transform.position.x < -420)
        {
            manager.GetComponent<WaterSpawner>().waters.Remove(gameObject);
            Destroy(gameObject);
        }
    }
}
