/*
 * Shows a random five-press code of 1s and 2s for Buttons to match, and opens the door when
 * Buttons calls Open.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtCheck : MonoBehaviour
{
    public string correct;
    public string clicks;
    /// <summary>
    /// This field is static, so the code survives reloads until a solved Buttons clears it.
    /// </summary>
    public static string _correct;
    private Door door;
    public Text txt;
    void Awake()
    {
        door = FindObjectOfType<Door>();
        door.Close();
        txt = GetComponent<Text>();
        if (_correct == null)
        {
            Generate();
            _correct = correct;
        }
        else
        {
            correct = _correct;
        }
        txt.text = correct;
    }
    public void Open()
    {
        door.Open();
        enabled = false;
    }
    private void Generate()
    {
        correct = Random.Range(1, 3).ToString() + Random.Range(1, 3).ToString() + Random.Range(1, 3).ToString() + Random.Range(1, 3).ToString() + Random.Range(1, 3).ToString();
        // A code made of one repeated digit is rejected and drawn again.
        if (correct == "11111" || correct == "22222")
        {
            Generate();
        }
    }
}
