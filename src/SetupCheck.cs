/*
 * Waits until PartAttach has reported the head, both hands, the hip and two legs. It then, only
 * once, activates Player at the body's position, spawns particles, destroys the loose parts, shows
 * the floor objects and zooms the camera out by 2 units per second.
 */
using UnityEngine;

public class SetupCheck : MonoBehaviour {

    public bool Head;
    public bool HandR;
    public bool HandL;
    public bool Hip;
    public int Legs;
    public GameObject Parts;
    public GameObject Player;
    public GameObject Particles;
    public Camera cam;
    public Transform Body;
    public GameObject[] PartsOfBody;
    public GameObject[] Floor;
    bool used = false;
    bool zoom;


    // Use this for initialization
    void Start () {
        
        for (int i = 0; i < Floor.Length; i++)
        {
            Floor[i].SetActive(false);
        }

    }
	
	// Update is called once per frame
	void Update () {
        
		if(!used && Head && HandR && HandL && Hip && Legs == 2)
        {

            Player.SetActive(true);
            Player.transform.position = new Vector2(Body.position.x, Body.position.y);
            Instantiate(Particles, new Vector2(Body.position.x, Body.position.y), Quaternion.identity);
            Destroy(Parts);
            for (int i = 0; i < Floor.Length; i++)
            {
                Floor[i].SetActive(true);
            }
            used = true;
            zoom = true;
                
        }
        if (zoom)
            cam.orthographicSize = cam.orthographicSize + Time.deltaTime*2f;

        // This test runs every frame from the start, so it stops the zoom at 5.625 and disables
        // the script, at once if the camera starts that wide.
        if(cam.orthographicSize >= 5.625f)
        {
            zoom = false;
            enabled = false;
        }

	}
}
