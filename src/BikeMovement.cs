/*
 * Moves the bike sideways along z while the screen is held and tilts it toward the direction of
 * travel. Update runs the tilt first and then the touch steering, and skips both while freeze is
 * set. TouchMethod and RaycastMethod are two other steering schemes that drag or snap the bike to
 * a raycast hit point.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UIElements;

public class BikeMovement : MonoBehaviour
{

    private Vector3 mainpos = Vector3.zero;
    /// <summary>
    /// Position from the previous frame, which MovementRotate uses to tell whether the bike moved
    /// sideways.
    /// </summary>
    private Vector3 lastPosition;
    public bool freeze = false;
    public tapController tc;
    // Update is called once per frame
    void Update()
    {
        if (freeze)
        {
            return;
        } 
        MovementRotate();
        SideMethod();
    }

    void SideMethod()
    {
        if (Input.touchCount > 0)
        {
            // Only the newest touch counts, and a touch that started over a UI element is ignored
            // so buttons don't also steer.
            Touch touch = Input.GetTouch(Input.touchCount - 1); // it gets last touch happened
            if (EventSystem.current.IsPointerOverGameObject(touch.fingerId))

            {
                //UGUI touched
                return;
            }
            if (touch.phase == TouchPhase.Ended)
            {
                return;        
            }
            // Screen.width / 2 is integer division, so a 1081-pixel-wide screen splits at 540. A
            // touch exactly on the split moves nothing.
            float width = Screen.width / 2;
            if (touch.position.x > width)
            {
                // The bound is checked before the step, so z can pass ±14 by up to one step. At 60
                // fps that is 50/60 ≈ 0.83 units.
                if (transform.position.z >= -14)
                {
                    transform.position = transform.position + new Vector3(0, 0, -50 * Time.deltaTime);
                }
            }
            if (touch.position.x < width)
            {
                if (transform.position.z <= 14)
                {
                    transform.position = transform.position + new Vector3(0, 0, 50 * Time.deltaTime);
                }
            }

        }
    }

    void MovementRotate()
    {
        // A change of more than 0.1 units in z since the last frame counts as steering. Smaller
        // changes let the tilt ease back.
        if (transform.position.z < lastPosition.z - 0.1 || transform.position.z > lastPosition.z + 0.1)
        {
            if (transform.position.z > lastPosition.z)
            {
                // transform.rotation.x is the quaternion's x component, not an angle. The tilt
                // keeps it between about -0.58 and -0.42, at 100 degrees per second.
                if(transform.rotation.x < -0.42)
                {
                    transform.Rotate(Vector3.up, 100 * Time.deltaTime);
                }
            }
            if (transform.position.z < lastPosition.z)
            {
                if (transform.rotation.x > -0.58)
                {
                    transform.Rotate(Vector3.down, 100 * Time.deltaTime);
                }
            }
        }
        else
        {
            // With no steering, the bike turns at 80 degrees per second back toward a quaternion x
            // of -0.5. Exact equality is needed to stop turning.
            if (transform.rotation.x == -0.5f)
            {
                return;
            }
            if (transform.rotation.x > -0.5f)
            {
                transform.Rotate(Vector3.down, 80 * Time.deltaTime);
            }
            if (transform.rotation.x < -0.5f)
            {
                transform.Rotate(Vector3.up, 80 * Time.deltaTime);
            }
        }
        // Saved every frame, including frames with no movement, so the comparison is always
        // against the previous frame.
        lastPosition = transform.position;
    }
    void TouchMethod()
    {
            // Projects the touch onto the scene and drags the bike by the z change since the last
            // frame. Began records the anchor point, and each Moved step shifts both the bike and
            // the anchor by the same z offset.
            if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(Input.touchCount - 1); // it gets last touch happened
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(touch.position);
            if (Physics.Raycast(ray, out hit))
            {
                // The hit z is divided by hit.distance / 32. For example, a hit 64 units away
                // halves z, which rescales far hits toward the bike.
                float distance = hit.distance / 32;
                Vector3 touchPos = hit.point;
                touchPos.y = 0;
                touchPos.x = -30;
                touchPos.z /= distance;
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        Debug.Log(touchPos);
                        mainpos = touchPos;
                        break;

                    case TouchPhase.Moved:
                        Vector3 difference = touchPos - mainpos;
                        difference.y = 0;
                        difference.x = 0;
                        Debug.Log("Calculation: " + (touchPos) + (mainpos) + " Diffrance:: " + difference);
                        transform.position += difference;
                        mainpos += difference;
                        Debug.Log("New main pos: " + transform.position + " New pos: " + mainpos);
                        break;

                    

                    default:
                        break;
                }
            }
        }
    }

    void RaycastMethod()
    {
        // While the mouse button is held, moves the bike to the projected hit point, but only when
        // it lies within 4 units of the bike's current z.
        if (Input.GetMouseButton(0))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                float distance = hit.distance / 32;
                Vector3 touchPos = hit.point;
                touchPos.y = 0;
                touchPos.x = -30;
                touchPos.z /= distance;
                Debug.Log(transform.position.z - touchPos.z);
                if (touchPos.z > (transform.position.z - 4))
                {
                    if(touchPos.z < (transform.position.z + 4))
                    {
                        transform.position = touchPos;
                    }
                }
            }
        }
    }
}
