/*
 * Each frame, opens a door and hides an image unless the device's battery reports discharging, in
 * which case it shows the image and closes the door.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Battery : MonoBehaviour {

    public GameObject img;
    public Door _door;
    public bool Charge = false;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

        if (SystemInfo.batteryStatus.ToString() == "Discharging") {
            img.SetActive(true);

            // Charge holds the previous frame's state, so SFX is true only on the frame the state
            // flips and false on every frame after.
            if (Charge) {
                _door.SFX = true;
            }
            else {
                _door.SFX = false;
            }

            _door.Close();
            Charge = false;
        }
        else {
            img.SetActive(false);

            if (!Charge) {
                _door.SFX = true;
            }
            else {
                _door.SFX = false;
            }

            _door.Open();
            Charge = true;

        }

    }
}
