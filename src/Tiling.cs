/*
 * Grows a tiled sprite's size by Speed each frame, starting from the start size, and resets it on
 * reaching the end size.
 */
using UnityEngine;

public class Tiling : MonoBehaviour
{
    public float Speed;

    [Space(10)]
    public float StartPosX;
    public float StartPosY;
    [Space(10)]
    public float EndPosX;
    public float EndPosY;
    SpriteRenderer sprite;
    void Start()
    {
        sprite = gameObject.GetComponent<SpriteRenderer>();
        sprite.size = new Vector2(StartPosX, StartPosY);
    }
    void Update()
    {
        sprite.size = new Vector2(sprite.size.x + Speed, sprite.size.y + Speed);
        // Needs an exact match. For example, with start 1, speed 0.5 and end 3, the size hits 3
        // after four frames.
        if (sprite.size == new Vector2(EndPosX, EndPosY))
            sprite.size = new Vector2(StartPosX, StartPosY);
    }
}
