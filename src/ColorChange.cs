/*
 * Switches the material to the default sprite shader and tints it red.
 */
using UnityEngine;

public class ColorChange : MonoBehaviour
{
    void Start()
    {
        Renderer spr = GetComponent<Renderer>();
        spr.material.shader = Shader.Find("Sprites/Default");
        spr.material.SetColor("_Color", Color.red);
    }
    void Update()
    {

    }
}
