/*
 * Moves a spawned car along negative x at speed units per second unless frozen. It removes the car
 * from CarSpawner's activeCars and destroys it once it falls below y -70 or passes x -150.
 */
using System.Collections.Generic;
using UnityEngine;

public class Car : MonoBehaviour
{
    public float speed;
    public bool freeze;
    private GameObject manager;
    private GameObject rewardText;
    public bool rewardGiven = false;
    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.Find("Manager");
        this.rewardText = GameObject.Find("Canvas").transform.GetChild(9).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(transform.position);
        if(transform.position.y < -70)
        {
            // The car is removed from activeCars before Destroy so freezeAllCars never walks over
            // a destroyed car. The cleanup checks run even while frozen.
            manager.GetComponent<CarSpawner>().activeCars.Remove(this.gameObject);
            GameObject.Destroy(this.transform.gameObject);
        }
        if (transform.position.x < -150)
        {
            manager.GetComponent<CarSpawner>().activeCars.Remove(this.gameObject);
            GameObject.Destroy(this.transform.gameObject);
        }
        if (freeze)
        {
            return;
        }
        transform.position = transform.position + new Vector3(-speed * Time.deltaTime, 0, 0);
    }
}
