/*
 * Each time the player enters, toggles between Level 1 and a secret Level 0 room. The player moves
 * to the same spawn point, and the room, level label and hint text are swapped.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZeroLevel : MonoBehaviour
{
    public Transform Player;
    public GameObject room1;
    public GameObject room0;
    public Text _text;
    public Text LevelNum;
    bool entered;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // entered tracks the showing room: false means Level 1, so the next entry goes to
            // Level 0.
            if (entered)
            {
                room0.SetActive(false);
                room1.SetActive(true);
                Player.position = new Vector2(-7.76f, -2.24f);
                LevelNum.text = "Level 1";
                _text.text = "A - left \nD - right \nR - restart \nSPACE - jump";
                entered = false;
            }
            else
            {
                room0.SetActive(true);
                room1.SetActive(false);
                Player.position = new Vector2(-7.76f, -2.24f);
                LevelNum.text = "Level 0";
                _text.text = "You found first easter egg in game!";
                entered = true;
            }
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            if (entered)
            {

            }
        }
    }
}
