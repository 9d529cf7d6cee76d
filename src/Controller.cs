using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the game on the Manager object, beside CarSpawner, WaterSpawner and Score.
/// </summary>
public class Controller : MonoBehaviour
{
    public GameObject bike;
    public GameObject chancePanel;
    public ADManager adManager;

    public void tutorialCompleted()
    {
        GetComponent<CarSpawner>().spawning = true;
    }

    /// <summary>
    /// The bike is frozen already. The panel's button asks ADManager for the rewarded video; if
    /// its countdown runs out, circleTimer loads "Main".
    /// </summary>
    public void offerChance()
    {
        freeze(true);
        chancePanel.active = true;
        chancePanel.GetComponent<circleTimer>().startTimer();
    }

    public void revivePlayerAdCompleted()
    {
        // A hidden panel no longer updates, which stops its countdown.
        chancePanel.active = false;
        freeze(false);
        bike.GetComponent<BikeMovement>().freeze = false;
    }

    public void endGame()
    {
        freeze(true);
        adManager.requestVideoAD();
        SceneManager.LoadScene("Main");
    }

    void freeze(bool b)
    {
        GetComponent<CarSpawner>().freezeAllCars(b);
        WaterSpawner waterSpawner = GetComponent<WaterSpawner>();
        waterSpawner.freeze = b;
        foreach (GameObject water in waterSpawner.waters)
        {
            water.GetComponent<Water>().freeze = b;
        }
    }
}
