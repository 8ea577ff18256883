/*
 * One pad of the Slashes puzzle, numbered by the fourth character of its name, so a name such as
 * btn2 gives pad 2.
 */
using UnityEngine;

public class SlashesBtn : MonoBehaviour
{
    int n;
    int p;
    // Use this for initialization
    void Start()
    {
        n = System.Convert.ToInt16(name.Substring(3, 1));
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        p = gameObject.GetComponentInParent<Slashes>().pr;
        gameObject.GetComponentInParent<Slashes>().pr = n;
        // Only moves between pad 3 and pad 1 or 2 count, in either direction: 3 to 1 or 1 to 3
        // adds 1, 3 to 2 or 2 to 3 adds 2, and 1 to 2 or a repeated pad adds nothing.
        switch (n)
        {
            case 1:
                if (p == 3)
                    gameObject.GetComponentInParent<Slashes>().Add(1);
                break;
            case 2:
                if (p == 3)
                    gameObject.GetComponentInParent<Slashes>().Add(2);
                break;
            case 3:
                if (p == 1)
                    gameObject.GetComponentInParent<Slashes>().Add(1);
                else if (p == 2)
                    gameObject.GetComponentInParent<Slashes>().Add(2);
                break;
                    
        }
    }
}
