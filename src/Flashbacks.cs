/*
 * Camera-side controller that moves the player and this object to a flashback entry's spawn and
 * camera spots, or back to a fixed home camera position, while updating a caption. Lever pulls
 * raise keysDone, and once it equals five, Update calls Open on the door every frame.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Flashbacks : MonoBehaviour
{
    [Serializable]
    public class FlashbacksList
    {
        public Vector2 spawn;
        public Vector3 cam;
        public string _newText;
    }
    public FlashbacksList[] List;
    public Text _text;
    public GameObject player;
    public int keysDone = 0;
    public GameObject door;

    void Start()
    {
        
    }

    void Update()
    {
        if (keysDone == 5){
            door.GetComponent<Door>().Open();
        }
    }

    public void Flashback(int f)
    {
        // f must be a valid index into List, or the lookup throws.
        _text.text = List[f]._newText;
        player.GetComponent<Transform>().transform.position = List[f].spawn;
        gameObject.GetComponent<Transform>().transform.position = List[f].cam;
    }

    public void Key()
    {
        keysDone++;
    }

    public void Home(Vector2 vctr)
    {
        player.GetComponent<Transform>().transform.position = vctr;
        gameObject.GetComponent<Transform>().transform.position = new Vector3 (0f, 1.625f, -11f);
        _text.text = "Flashbacks";
    }
}
