/*
 * Empties a radial Image in 200 steps of 0.005 after startTimer is called, then loads the "Main"
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class circleTimer : MonoBehaviour
{
    private float time;
    private int times;
    private bool timerFinished = true;

    public void startTimer()
    {
        times = 0;
        this.gameObject.GetComponent<Image>().fillAmount = 1;
        this.timerFinished = false;
    }

    void Update()
    {
        
        if (!timerFinished)
        {
            time += Time.deltaTime;
            // It steps at most once per frame and at least 0.025 s apart. The fill reaches 0 after
            // about 5 seconds, or 200 frames at 30 fps, which is about 6.7 seconds.
            if(times == 200)
            {
                SceneManager.LoadScene("Main");
                this.timerFinished = true;
            }
            else if(time >= 0.025)
            {
                this.gameObject.GetComponent<Image>().fillAmount -= 0.005f;
                times += 1;
                time = 0f;
            }
        }
        
    }
}
