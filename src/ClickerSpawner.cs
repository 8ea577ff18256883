/*
 * Runs a click minigame. After a 1 s delay, and then every 0.75 s, it spawns a target at a random
 * spot inside the min/max box and parents it here. Targets call Plus when clicked and Minus when
 * they expire. Reaching 50 opens the door; falling to −10 freezes the player, drops a missile on
 * them and ends the game.
 */
using UnityStandardAssets._2D;
using UnityEngine.UI;
using UnityEngine;

public class ClickerSpawner : MonoBehaviour
{
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;
    public Transform clickObject;
    public GameObject Missle;
    GameObject door;
    public Sprite Idle;
    public int clicks;
    public Text txt;
    string lose;
    // Use this for initialization
    void Start()
    {
        lose = "You lose!";
        InvokeRepeating("Spawn", 1, 0.75f);
        door = GameObject.Find("door");
    }

    void Update()
    {
        // The count is checked each frame with ==, so the door opens only when the count is
        // exactly 50.
        if (clicks == 50)
        {
            door.GetComponent<Door>().Open();
            // Destroying this object also destroys the parented targets and stops the spawn timer.
            Destroy(this.gameObject);
        }
    }

    public void Plus()
    {
        clicks += 1;
        // The label is the localized "score_text" prefix followed by the count, e.g. prefix plus
        // "12".
        txt.text = LocalizationManager.instance.GetLocalizedValue("score_text") + clicks.ToString();
    }

    public void Minus()
    {
        clicks -= 1;
        txt.text = LocalizationManager.instance.GetLocalizedValue("score_text") + clicks.ToString();
        if (clicks == -10)
        {
            txt.text = lose;
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            // Removing the control scripts and freezing X movement leaves the player stuck, posed
            // as idle and grounded.
            Destroy(player.GetComponent<Platformer2DUserControl>());
            Destroy(player.GetComponent<PlatformerCharacter2D>());
            player.GetComponent<Animator>().SetBool("Idle", true);
            player.GetComponent<Animator>().SetBool("Ground", true);
            player.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
            // The missile appears at y = 10, directly above the player's x.
            Instantiate(Missle, new Vector2(player.transform.position.x, 10), Quaternion.identity);
            Destroy(this.gameObject);
        }
    }

    void Spawn()
    {
        Transform clickobj = Instantiate(clickObject, new Vector2(Random.Range(minX, maxX), Random.Range(minY, maxY)), Quaternion.identity) as Transform;
        clickobj.parent = this.transform;
    }
}
