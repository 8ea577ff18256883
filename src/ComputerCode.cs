/*
 * Builds a password from five random picks of the symbols array at start, saves it to PlayerPrefs
 * and shows it in a text that is visible only while any collider is inside this trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComputerCode : MonoBehaviour
{
    public string[] symbols;
    public Text data;
    private string password;
    private int i = 0;
    private int inside;

    void Start()
    {
        // password is still null here, and string concatenation treats null as empty, so the
        // result holds exactly the five picked symbols.
        password = CodeString(password, 5);
        PlayerPrefs.SetString("Password", password);

        data.text = "Password: " + password;
    }

    void Update()
    {
        
    }

    string CodeString(string str, int count)
    {
        for (int a = 0; a < count; a++)
        {
            i = Random.Range(0, symbols.Length);
            str += symbols[i];
        }

        return str;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        inside++;
        data.gameObject.SetActive(true);
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (--inside == 0)
            data.gameObject.SetActive(false);
    }
}
