/*
 * Builds a three-number code from random letter-number pairs and shows only the letters. Check
 * opens the door when three Text fields spell out the matching numbers.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vertexes : MonoBehaviour
{
    public Text text;
    public Text[] texts;
    string code;
    string current;
    GameObject door;
    [System.Serializable]
    public class VertexesList
    {
        public string letter;
        public int number;
    }
    public VertexesList[] List;
    void Start()
    {
        GenerateCode(3);
        current = "000";
        door = GameObject.Find("door");
    }
    /// <summary>
    /// Adds one pair per call, and pairs can repeat. For example, picks (A,3), (B,1), (A,3) give
    /// code "313" and text " A B A".
    /// </summary>
    void GenerateCode(int n)
    {
        int r = UnityEngine.Random.Range(0, List.Length);
        int num = List[r].number;
        string let = List[r].letter;
        code += num.ToString();
        text.text += " " + let;
        n--;
        if (n > 0)
            GenerateCode(n);
    }
    public void Check()
    {
        current = texts[0].text + texts[1].text + texts[2].text;
        if (current == code)
        {
            door.GetComponent<Door>().Open();
            enabled = false;
        }
    }
}
