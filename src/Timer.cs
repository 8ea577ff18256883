/*
 * Runs a five-second on-screen countdown from level start. It then closes the scene's only Door
 * and replaces the timer with a localized message chosen by the player's x position.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    float seconds;
    float startTime;
    Door door;
    public Text _text;
    public Transform Player;
    void Start()
    {
        if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
            _text.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
        startTime = Time.time;
        door = FindObjectOfType<Door>();
    }

    void Update()
    {
        var t = Time.time - startTime;
        seconds = (t % 60);
        // Formats the remaining time as a clock. For example, 1.63 seconds elapsed gives 3.37,
        // shown as 03:37.
        _text.text = "0" + (5 - seconds).ToString("f2").Replace(".", ":");
        if (5 - seconds <= 0)
        {
            door.GetComponent<Door>().Close();
            _text.alignment = TextAnchor.MiddleCenter;
            _text.fontSize = 32;
            _text.rectTransform.localPosition = new Vector2(0, -50);
            _text.rectTransform.sizeDelta = new Vector2(400, 100);
            if (Player.position.x < 9.4f)
                _text.text =LocalizationManager.instance.GetLocalizedValue("lvl_speed1");
            else
                _text.text = LocalizationManager.instance.GetLocalizedValue("lvl_speed2");
            // Disabling stops Update, so the close and restyle happen once.
            enabled = false;
        }
    }
}
