/*
 * Swaps the active one of the two Dimensions objects on Jump while the player is grounded.
 * _checker is refreshed from m_Grounded at the end of each Update, so each press reads the
 * previous frame's value; if Dimensions[0] is active it turns off and Dimensions[1] turns on,
 * otherwise the reverse.
 */
using UnityEngine;

public class Dimension : MonoBehaviour {

    public GameObject[] Dimensions;
    public GameObject player;
    public bool _checker;


    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update () {
        if (Input.GetButtonDown("Jump") && _checker)
        {
            _checker = false;
            if (Dimensions[0].gameObject.active == true)
            {
                Dimensions[0].gameObject.SetActive(false);
                Dimensions[1].gameObject.SetActive(true);
            }
            else
            {
                Dimensions[0].gameObject.SetActive(true);
                Dimensions[1].gameObject.SetActive(false);
            }

        }

        if (player.GetComponent<UnityStandardAssets._2D.PlatformerCharacter2D>().m_Grounded)
            _checker = true;
        else
            _checker = false;
    }
}
