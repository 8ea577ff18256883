/*
 * Moves the object by SpeedX, SpeedY units each frame while the game isn't paused.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
    public float SpeedX;
    public float SpeedY;
    void Update()
    {
        if (Time.timeScale > 0)
            transform.Translate(SpeedX, SpeedY, 0);
    }
}
