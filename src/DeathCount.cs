/*
 * Respawns the player at their starting position whenever they fall below y = -7, spawning flesh
 * at a random x.
 */
using UnityEngine;

public class DeathCount : MonoBehaviour {

    Vector2 pos;
    Transform Player;
    public Transform brick;
    public GameObject flesh;
    public AudioClip[] Chains;
    void Start () {

        Player = GameObject.FindGameObjectWithTag("Player").transform;
        pos = Player.transform.position;
    }

    void Update () {



        if (Player.position.y < -7)
        {
            Instantiate(flesh, new Vector2(Random.Range(-3.75f,-0.75f), -4f), Quaternion.identity);
            if (brick.position.y > -5)
            {
                // Integer Range(0, 5) picks indices 0 to 4, so Chains needs at least five clips;
                // each fall while the brick is above -5 lowers it by 0.5.
                brick.gameObject.GetComponent<AudioSource>().PlayOneShot(Chains[Random.Range(0,5)],1);
                brick.position = new Vector2(0, brick.position.y - 0.5f);
            }
            Player.position = pos;

        }



	}
}
