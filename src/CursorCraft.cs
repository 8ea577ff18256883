/*
 * Moves a block-placing cursor that snaps to the grid cell under the mouse and places a block on
 * right click. While the cursor overlaps an object tagged Stuff, that cell counts as occupied and
 * placement is blocked. Placing a block spends one through MainCraft. The system pointer is hidden
 * while this component is enabled.
 */
using UnityEngine;

public class CursorCraft : MonoBehaviour
{
    public MainCraft main;
    public GameObject block;
    public AudioClip SetSound;
    private Vector3 temp;
    private Vector3 temp2;
    private AudioSource source;
    public bool AlreadySet;

    void Start()
    {
        source = GetComponent<AudioSource>();
        Cursor.visible = false;
    }

    void Update()
    {
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f);
        // Taking the ceiling and subtracting 0.5 puts the cursor on a cell centre: a world x of
        // 2.3 becomes 3 − 0.5 = 2.5.
        Vector3 cellPos = new Vector3(Mathf.CeilToInt(Camera.main.ScreenToWorldPoint(mousePos).x) - 0.5f, Mathf.CeilToInt(Camera.main.ScreenToWorldPoint(mousePos).y) - 0.5f, 10f);
        transform.position = cellPos;
        if (Input.GetMouseButtonDown(1) && main.blocks > 0 && !AlreadySet)
        {
            Instantiate(block, new Vector2(transform.position.x, transform.position.y - 0.5f), Quaternion.identity);
            main.Set();
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Stuff")
        {
            AlreadySet = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Stuff")
        {
            AlreadySet = false;
        }
    }

    void OnDisable()
    {
        Cursor.visible = true;
    }

    void OnEnable()
    {
        Cursor.visible = false;
    }
}
