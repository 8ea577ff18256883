/*
 * Opens its door on Awake and sets a fixed text.
 */
using UnityEngine;
using UnityEngine.UI;
public class Break : MonoBehaviour
{
    public Door door;
    public Text _text;
    public void Awake()
    {
        door.Open();
        _text.text = "[(-_-)]Zzz";
    }
}
