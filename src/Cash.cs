using UnityEngine;
using UnityEngine.UI;

public class Cash : MonoBehaviour
{
    public GameObject debug;

    // Update is called once per frame
    void Update()
    {
        // Reads "cash" every frame, so the label follows any change without a callback.
        this.transform.GetComponent<Text>().text = PlayerPrefs.GetInt("cash").ToString();
    }
}
