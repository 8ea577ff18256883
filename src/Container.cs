/*
 * Counts trigger entries whose child Text appears in letters and flags any other entry. done holds
 * only while that count equals the letter count and no other object is inside, and reaching that
 * state asks the parent ContainersCheck to check every container.
 */
using UnityEngine;
using UnityEngine.UI;

public class Container : MonoBehaviour
{
    public string letters;
    private int current;
    public bool done;
    private bool oth;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
    
        if (letters.Contains(other.gameObject.GetComponentInChildren<Text>().text))
        {
            current++;
            Check();
        }
        else
        {
            oth = true;
            Check();
        }
           
    }

    void OnTriggerExit2D(Collider2D other)
    {

        if (letters.Contains(other.gameObject.GetComponentInChildren<Text>().text))
        {
            current--;
            Check();
        }
        else
        {
            oth = false;
            Check();
        }

    }

    void Check()
    {
        // With letters AB, two matching entries and no other object make done true.
        if(current == letters.Length && !oth)
        {
            done = true;
            gameObject.GetComponentInParent<ContainersCheck>().Check();
        }
        else
        {
            done = false;
        }

    }

}
