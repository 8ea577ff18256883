/*
 * Checks once, on the first frame, whether a file exists at a fixed path. If it does, the door
 * closes; otherwise the text reads Deleted! and the door opens. In both cases the component then
 * disables itself.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class GameCheck : MonoBehaviour
{
    private string path;
    private bool Charge;
    private Door door;
    public GameObject img;
    void Start()
    {
        door = FindObjectOfType<Door>();
        path = @"/Program Files/I hate this game/I love this game.exe";
    }


    void Update()
    {
        
           if (File.Exists(path))
           {
                door.Close();
                this.enabled = false;
           }
           else
           {
                img.GetComponent<Text>().text = "Deleted!";
                door.Open();
                this.enabled = false;
           }
    }
}
