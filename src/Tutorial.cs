/*
 * Runs a two-step touch tutorial. Start shows the first child hint. A finger lift counts only if
 * it is not over a UI element and a touch has begun. The first counted lift on the right half
 * swaps to the second child hint. A later lift on the left half hides both hints, tells the
 * manager's Controller the tutorial is done, and deactivates this object.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public bool began = false;

    public GameObject manager;

    int touchNeeded = 0;
    // Start is called before the first frame update
    void Start()
    {
        gameObject.transform.GetChild(0).gameObject.active = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 0)
        {
            return;
        }
        // Only the most recent touch (the last index) is read each frame.
        Touch touch = Input.GetTouch(Input.touchCount - 1);
        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(touch.fingerId))
        {
            return;
        }
        if (touch.phase == TouchPhase.Began)
        {
            began = true;
        }
        if (touch.phase == TouchPhase.Ended)
        {
            if (began)
            {
                float halfScreen = Screen.width / 2;
                // This left-half check runs before the right-half step sets touchNeeded to 1, so
                // one lift can never finish both steps in the same frame.
                if (touch.position.x <= halfScreen && touchNeeded == 1)
                {
                    gameObject.transform.GetChild(0).gameObject.active = false;
                    gameObject.transform.GetChild(1).gameObject.active = false;
                    manager.GetComponent<Controller>().tutorialCompleted();
                    transform.gameObject.active = false;
                }
                if (touch.position.x >= halfScreen && touchNeeded == 0)
                {
                    touchNeeded = 1;
                    gameObject.transform.GetChild(0).gameObject.active = false;
                    gameObject.transform.GetChild(1).gameObject.active = true;
                }
            }
        }
    }
}
