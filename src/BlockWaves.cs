/*
 * Moves a block one unit per Step call along x or z, reversing at min and max. On x it flips the
 * sprite at each bound; on z it turns the block 180 degrees.
 */
using UnityEngine;

public class BlockWaves : MonoBehaviour
{
    public float min;
    public float max;
    public bool xMovement;

    /// <summary>
    /// A value of -1 means the first Step heads toward min.
    /// </summary>
    public int step = -1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Step()
    {
        if (xMovement)
        {
            gameObject.GetComponent<Transform>().position = new Vector3((gameObject.transform.position.x + step), gameObject.transform.position.y, gameObject.transform.position.z);
            // Reversal needs exact equality, which unit steps reach when the start is a whole
            // number of units from both bounds. Example: x 3, min 0, max 3 gives 2, 1, 0, then
            // reverses and climbs back to 3.
            if(gameObject.transform.position.x == min)
            {
                gameObject.GetComponent<SpriteRenderer>().flipX = true;
                step = 1;
            }
            if (gameObject.transform.position.x == max)
            {
                gameObject.GetComponent<SpriteRenderer>().flipX = false;
                step = -1;
            }
        }
        else
        {
            gameObject.GetComponent<Transform>().position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, (gameObject.transform.position.z + step));
            if (gameObject.transform.position.z == min)
            {
                gameObject.GetComponent<Transform>().Rotate(0, 0, -180);
                step = 1;
            }
            if (gameObject.transform.position.z == max)
            {
                gameObject.GetComponent<Transform>().Rotate(0, 0, 180);
                step = -1;
            }
        }
    }
}
