/*
 * Opens the object named door and enables a platform once the player types their saved death
 * count.
 */
using UnityEngine;

public class Typing : MonoBehaviour
{
    string _input = "";
    string correct;
    string kcode2;
    GameObject door;
    public GameObject platform;
    void Start()
    {
        door = GameObject.Find("door");
        // The target is the saved deaths value as text, so 12 becomes "12".
        correct = PlayerPrefs.GetInt("deaths").ToString();
    }
    void Update()
    {
        foreach (KeyCode k in System.Enum.GetValues(typeof(KeyCode)))
        {
            if (Input.GetKeyUp(k))
            {
                if (k != KeyCode.Mouse0)
                {
                    // Takes the digit from key names, for example Alpha5 gives 5 and Keypad7 gives
                    // 7.
                    if (k.ToString().Contains("Alpha"))
                        kcode2 = k.ToString().Substring(5, 1);
                    else if (k.ToString().Contains("Keypad"))
                        kcode2 = k.ToString().Substring(6, 1);
                    else
                        kcode2 = "";
                    _input += kcode2;
                }
                // Input only grows, so the target can appear anywhere. For example, typing 3, 1, 2
                // against a target of 12 gives "312", which matches.
                if (_input.Contains(correct))
                {
                    door.GetComponent<Door>().Open();
                    platform.GetComponent<PlatformMover>().enabled = true;
                    enabled = false;
                }
            }
        }
    }
}
