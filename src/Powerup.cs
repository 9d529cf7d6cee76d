using UnityEngine;

/// <summary>
/// Power-up mode, on the bike: powerup() turns it on here and in the CarSpawner, and it turns
/// itself off after duration seconds.
/// </summary>
public class Powerup : MonoBehaviour
{
    public GameObject manager;
    public float duration;
    public bool powerupEnabled;
    private float time;

    public void powerup()
    {
        powerupEnabled = true;
        manager.GetComponent<CarSpawner>().powerupMode = true;
        time = 0;
    }

    void Update()
    {
        if (!powerupEnabled)
        {
            return;
        }
        time += Time.deltaTime;
        if (time >= duration)
        {
            powerupEnabled = false;
            manager.GetComponent<CarSpawner>().powerupMode = false;
        }
    }
}
