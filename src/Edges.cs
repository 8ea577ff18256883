/*
 * Runs a four-symbol code puzzle. Start picks a random symbol from one to six for each of four
 * slots, shows its sprite (for most symbols randomly mirrored) and appends the digit to code.
 * Check joins the four input texts; on an exact match, Win shows the mover, opens the door and
 * disables this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Edges : MonoBehaviour
{
    public Sprite[] codes;
    public GameObject[] _imgs;
    public Text[] texts;
    public string code;
    public string input;
    public GameObject Mover;

    private GameObject door;

    // Start is called before the first frame update
    void Start()
    {
        door = GameObject.Find("door");

        input = "1111";

        Generate(4, 0);
    }

    public void Check()
    {
        // The input must match digit for digit: for example, slots holding 3, 1, 6 and 2 produce
        // the code 3162.
        input = texts[0].text + texts[1].text + texts[2].text + texts[3].text;

        if (input == code)
        {
            Win();
        }
    }

    /// <summary>
    /// Fills slot i and then recurses with one fewer slot remaining, so Generate(4, 0) fills slots
    /// 0 through 3; l must start at one or more.
    /// </summary>
    void Generate(int l, int i)
    {
        int n = Random.Range(1, 7);

        switch (n)
        {
            case 1:
                _imgs[i].GetComponent<SpriteRenderer>().sprite = codes[0];
                Rotate(true, true, i);
                break;
            case 2:
                _imgs[i].GetComponent<SpriteRenderer>().sprite = codes[1];
                Rotate(true, true, i);
                break;
            case 3:
                _imgs[i].GetComponent<SpriteRenderer>().sprite = codes[2];
                Rotate(true, true, i);
                break;
            // Symbols 4 and 6 skip Rotate, so the sprite keeps whatever flip settings it already
            // had.
            case 4:
                _imgs[i].GetComponent<SpriteRenderer>().sprite = codes[3];
                break;
            case 5:
                _imgs[i].GetComponent<SpriteRenderer>().sprite = codes[4];
                Rotate(true, true, i);
                break;
            case 6:
                _imgs[i].GetComponent<SpriteRenderer>().sprite = codes[5];
                break;
        }

        code += n.ToString();

        l--;

        if(l != 0)
        Generate(l, i + 1);
    }

    /// <summary>
    /// Each enabled axis is flipped independently, with even odds.
    /// </summary>
    void Rotate(bool x, bool y, int l)
    {
        if (x)
        {
            int _x = Random.Range(0, 2);

            if (_x == 0)
            {
                _imgs[l].GetComponent<SpriteRenderer>().flipX = false;
            }
            else
            {
                _imgs[l].GetComponent<SpriteRenderer>().flipX = true;
            }
        }
        if (y)
        {
            int _y = Random.Range(0, 2);

            if (_y == 0)
            {
                _imgs[l].GetComponent<SpriteRenderer>().flipY = false;
            }
            else
            {
                _imgs[l].GetComponent<SpriteRenderer>().flipY = true;
            }
        }
    }

    void Win()
    {
        Mover.SetActive(true);
        door.GetComponent<Door>().Open();
        this.enabled = false;
    }
}
