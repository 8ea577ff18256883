/*
 * Opens the object named door and shows lvl_red2 if either _NewColor or _NewColor2 on the player's
 * shared material equals Color.red; otherwise closes it and keeps lvl_red1, then disables itself.
 */
using UnityEngine.UI;
using UnityEngine;

public class Red : MonoBehaviour
{
    public Text txt;
    public GameObject player;
    GameObject door;
    void Start()
    {
        txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_red1");
        door = GameObject.Find("door");
        if (player.GetComponent<Renderer>().sharedMaterial.GetColor("_NewColor") == Color.red || player.GetComponent<Renderer>().sharedMaterial.GetColor("_NewColor2") == Color.red)
        {
            door.GetComponent<Door>().Open();
            txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_red2");
        }
        else
        {
            door.GetComponent<Door>().Close();
        }
        this.enabled = false;
    }
}
