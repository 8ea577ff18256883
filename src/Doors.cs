/*
 * Sets up a door puzzle. Shuffled sprites and their numbers are dealt to table and door objects,
 * and a random five-digit code is shown as text. Each time the player enters a door, that door's
 * number is appended through Add. The level door opens once the entered sequence contains the code
 * anywhere in it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Doors : MonoBehaviour
{
    private string code;
    private string decode;
    public Text text;
    public GameObject[] tables;
    public GameObject[] doors;
    public List<SpritesList> sprites;
    private int k;
    private int count;
    private GameObject door;
    void Start()
    {
        door = GameObject.Find("door");
        count = 0;
        Generate(); 
        text.text = Code(5);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void Generate()
    {
        // Sprites are drawn without replacement until the list is empty, so doors and tables need
        // at least as many entries as the list has sprites.
        while (sprites.Count > 0)
        {
            k = Random.Range(0, sprites.Count);
            doors[count].GetComponent<DoorsHelper>().number = sprites[k].number;
            tables[count].GetComponent<SpriteRenderer>().sprite = sprites[k].sprite;
            sprites.Remove(sprites[k]);
            count++;
        }
    }

    public void DisableTables()
    {
        for (int i = 0; i < tables.Length; i++)
        {
            tables[i].SetActive(false);
        }
    }

    private string Code(int count)
    {
        for (; count > 0; count--)
        {
            code += Random.Range(0,4).ToString();
        }
        return code;
    }

    public void Add(string number)
    {
        decode += number;
        if (decode.Contains(code)) 
        {
            door.GetComponent<Door>().SFX = true;
            door.GetComponent<Door>().Open();
        }
    }

    [System.Serializable]
    public class SpritesList
    {
        public string number;
        public Sprite sprite;
    }

}
