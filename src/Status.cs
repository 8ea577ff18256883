/*
 * Shows Time.timeScale and a smoothed frame rate: each frame moves the average frame time 10%
 * toward the latest, so 0.02 and 0.03 give 0.021.
 */
using UnityEngine;
using UnityEngine.UI;

public class Status : MonoBehaviour
{
    public Text text1;
    public Text text2;

    public float deltaTime = 0.0f;

    void Update()
    {
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        float fps = 1.0f / deltaTime;
        text1.text ="time scale : " + Time.timeScale;
        text2.text = Mathf.Ceil(fps).ToString();
    }
}
