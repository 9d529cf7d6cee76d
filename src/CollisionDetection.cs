/*
 * Handles the bike's trigger hits. A powerup pickup starts the Powerup component, and a car either
 * scores 25 while powered up or stops the bike. Only the first crash offers a chance through
 * Controller; any later crash ends the game. Passing a close-call trigger scores 200 when not
 * powered up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CollisionDetection : MonoBehaviour
{

    public GameObject manager;
    /// <summary>
    /// Holds the last collider that scored or crashed. A collider that equals it is ignored, so
    /// re-entering the same trigger doesn't score twice in a row.
    /// </summary>
    public Collider collider;
    public GameObject rewardText;
    public GameObject explosion;
    private bool chanceGiven;

    void Update()
    {
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "powerup")
        {
            this.GetComponent<Powerup>().powerup();
            Destroy(col.gameObject);
            Vector3 p = col.transform.position;
            p.y += 3;
            Instantiate(explosion, col.transform.position, Quaternion.identity);
        }
        if (col.tag == "car")
        {
            if (GetComponent<Powerup>().powerupEnabled)
            {
                if (col == collider)
                {
                    return;
                }
                collider = col;
                Vector3 p = col.transform.position;
                p.y += 3;                
                Instantiate(explosion, col.transform.position, Quaternion.identity);
                manager.GetComponent<Score>().addScore(25);
                rewardText.GetComponent<rewardTextPosition>().setText("+25");
                // Turning rewardText off and then on makes it enable again even if it was already
                // showing.
                rewardText.active = false;
                rewardText.active = true;
            }
            else
            {
                collider = col;
                transform.gameObject.GetComponent<BikeMovement>().freeze = true;
                // chanceGiven is never cleared here, so this component offers at most one chance.
                if (!chanceGiven)
                {
                    manager.GetComponent<Controller>().offerChance();
                    chanceGiven = true;
                }
                else
                {
                    manager.GetComponent<Controller>().endGame();
                }
               
            }
        }
        if (col.tag == "closecall" && !GetComponent<Powerup>().powerupEnabled)
        {
            if (col == collider)
            {
                return;
            }
            manager.GetComponent<Score>().addScore(200);
            rewardText.gameObject.GetComponent<rewardTextPosition>().setText("+200");
            rewardText.active = false;
            rewardText.active = true;
            collider = col;
        }
    }
}
