/*
 * Turns this object about z while the left mouse button is held, with the screen half under the
 * cursor setting the direction, and eases the real rotation toward a target angle.
 */
using UnityEngine;

public class RoomRotate : MonoBehaviour
{
    public Camera _cam;
    public float rotSpeed = 250f;
    /// <summary>
    /// Lerp fraction per second; at 10 and 60 fps each frame closes about a sixth of the remaining
    /// gap.
    /// </summary>
    public float damping = 10f;

    /// <summary>
    /// Target z angle in degrees; it keeps accumulating without wrapping, which Euler accepts.
    /// </summary>
    private float desiredRot;

    void OnEnable()
    {
        // Start from our current rotation.
        desiredRot = transform.eulerAngles.z;
    }

    // Just for rotation.

    void Update()
    {
        // If the player has the left mouse button pressed.
        if (Input.GetMouseButton(0))
        {
            // Rotate clockwise when the cursor is on the right side of the screen.
            if (Input.mousePosition.x > Screen.width / 2)
            {
                desiredRot -= rotSpeed * Time.deltaTime;
            }
            // Or counter-clockwise when the cursor is on the left side of the screen.
            else
            {
                desiredRot += rotSpeed * Time.deltaTime;
            }
        }

        // Create our new rotation.
        Quaternion newRot = Quaternion.Euler(
            transform.eulerAngles.x,
            transform.eulerAngles.y,
            desiredRot
            );

        // Lerp it to prevent instant snapping, and make it more smooth.
        transform.rotation = Quaternion.Lerp(
            transform.rotation,
            newRot,
            Time.deltaTime * damping
            );
    }
}
