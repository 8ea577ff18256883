/*
 * Opens the door once the eight platforms stand in strictly rising order, Platforms[0] lowest and
 * Platforms[7] highest; the check runs every frame and the script disables itself after opening.
 */
using UnityEngine;
using UnityEngine.UI;

public class DecreaseCheck : MonoBehaviour {

    public Transform[] Platforms;
    internal float minY;
    internal float maxY;
    public Door door;
    public Text txt;

    internal float delta = 0.02f;

	// Use this for initialization
	internal void Start () {

        // Reads minY and maxY from the first platform's Slide component, so Platforms[0] must
        // carry one.
        minY = Platforms[0].GetComponent<Slide>().minY;
        maxY = Platforms[0].GetComponent<Slide>().maxY;
    }

	// Update is called once per frame
	void Update () {

        // Each nested test compares one neighbouring pair from the top down, and any equal or
        // lower pair stops the chain. With heights 0 to 7 for indices 0 to 7 every test passes;
        // swapping any two fails. At least eight platforms are needed.
        if (Platforms[7].position.y > Platforms[6].position.y)
        {
            if (Platforms[6].position.y > Platforms[5].position.y)
            {
                if (Platforms[5].position.y > Platforms[4].position.y)
                {
                    if (Platforms[4].position.y > Platforms[3].position.y)
                    {
                        if (Platforms[3].position.y > Platforms[2].position.y)
                        {
                            if (Platforms[2].position.y > Platforms[1].position.y)
                            {
                                if (Platforms[1].position.y > Platforms[0].position.y)
                                {
                                    door.Open();
                                    enabled = false;

                                }
                            }
                        }
                    }
                }                
            }
        }
    }
}
