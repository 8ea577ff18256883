/*
 * Opens a door only during one clock hour and shows a localized hint or success text every frame.
 * Start turns an hour offset into an absolute hour, and Update compares that hour with the system
 * clock to open or close the door.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TimeCheck : MonoBehaviour
{
    public Text _text;
    public Door _door;
    bool Charge;
    public int _hoursWait;
    void Start()
    {
        if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
            _text.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));

        print(DateTime.Now.Hour);
        // Turns the inspector offset into an absolute hour and wraps past midnight. For example,
        // starting at 22 with a wait of 3 gives 25, which becomes 1.
        _hoursWait = DateTime.Now.Hour + _hoursWait;
        if (_hoursWait >= 24)
            _hoursWait = _hoursWait - 24;
    }
    void Update()
    {
        if (_hoursWait == DateTime.Now.Hour)
        {
            _text.text = LocalizationManager.instance.GetLocalizedValue("lvl_time_change2");
            // Charge holds last frame's state, so the door's SFX flag is true only on the frame
            // when the door switches.
            if (!Charge)
                _door.SFX = true;
            else
                _door.SFX = false;
            _door.Open();
            Charge = true;
        }
        else
        {
            _text.text = LocalizationManager.instance.GetLocalizedValue("lvl_time_change1") + _hoursWait + ":00";
            if (Charge)
                _door.SFX = true;
            else
                _door.SFX = false;
            _door.Close();
            Charge = false;
        }
    }
}
