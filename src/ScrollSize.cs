/*
 * Scales this object evenly with the mouse wheel, clamped to Min..Max, with scrolling up shrinking
 * it.
 */
using UnityEngine;

public class ScrollSize : MonoBehaviour
{
    public float Min;
    public float Max;
    public int Sensitivity;
    public float size = 1.0f;
    void Update()
    {
        size -= (Input.GetAxis("Mouse ScrollWheel") * Sensitivity);
        size = Mathf.Clamp(size, Min, Max);
        // The Vector2 converts to a Vector3 with z 0, so the z scale is set to 0.
        transform.localScale = new Vector2(size, size);
    }
}
