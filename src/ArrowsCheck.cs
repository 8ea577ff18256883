/*
 * Opens the door when every Arrow's pos matches a target, then frees the arrows to fall as
 * enemies. Without Randomize the target is the fixed 2, 4, 1 for the first three arrows; with it,
 * each arrow has its own random target.
 */
using UnityEngine;

public class ArrowsCheck : MonoBehaviour
{
    public bool Randomize;
    public int[] Correct;
    public Arrow[] objs;
    public SpriteRenderer[] sprts;
    public Door door;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < Correct.Length; i++)
        {
            // Int Random.Range excludes its upper bound, so each target is 1 to 4. This runs even
            // when Randomize is off.
            Correct[i] = UnityEngine.Random.Range(1, 5);
        }
    }
    public void Check()
    {
        if (!Randomize && objs[0].pos == 2 && objs[1].pos == 4 && objs[2].pos == 1)
        {
            Open();
        }
        if (Randomize)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                if (objs[i].pos != Correct[i])
                {
                    break;
                }
                // Open is reached only if no earlier arrow broke the loop, so an empty objs array
                // never opens the door.
                if (i == objs.Length - 1)
                {
                    Open();
                }
            }
        }
        Debug.Log("Anyway");
    }
    void Open()
    {
        for (int i = 0; i < objs.Length; i++)
        {
            objs[i].gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            // Removing Arrow stops the arrows from being turned further. sprts must be at least as
            // long as objs.
            Destroy(objs[i].GetComponent<Arrow>());
            objs[i].gameObject.tag = "Enemy";
            objs[i].gameObject.GetComponent<HitOnce>().hited = false;
            sprts[i].enabled = false;
        }
        door.Open();
        enabled = false;
    }
}
