/*
 * Makes a collider solid or passable depending on whether all three combos show "0". Start makes
 * it a trigger. When all three show "0", Check calls Open, which closes the Door and makes the
 * collider a trigger; otherwise it calls Close, which opens the Door and makes the collider solid.
 */
using UnityEngine;
using UnityEngine.UI;
public class Illusion : MonoBehaviour
{
    public GameObject[] combos;
    bool opened;
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<Collider2D>().isTrigger = true;
        opened = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void Open()
    {
        gameObject.GetComponent<Door>().Close();
        gameObject.GetComponent<Collider2D>().isTrigger = true;
        opened = true;
    }

    private void Close()
    {
        // The opened flag keeps the door call and collider changes from repeating on every failed
        // Check.
        if (opened == true)
        {
            gameObject.GetComponent<Door>().Open();
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
            gameObject.GetComponent<Collider2D>().isTrigger = false;
            opened = false;
        }
    }

    public void Check()
    {
        if (combos[0].GetComponentInChildren<Text>().text == "0" && combos[1].GetComponentInChildren<Text>().text == "0" && combos[2].GetComponentInChildren<Text>().text == "0")
            Open();
        else
            Close();
    }
}
