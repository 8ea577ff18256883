/*
 * Turns this object about Z with the mouse wheel, clamped to Min..Max, with scrolling up lowering
 * the angle; Sensitivity 10 and a wheel value of 0.1 take off 1 degree.
 */
using UnityEngine;

public class ScrollRotate : MonoBehaviour
{
    public float Min;
    public float Max;
    public int Sensitivity;
    public float size = 1.0f;
    public Camera Cam;

    void Update()
    {
        size -= (Input.GetAxis("Mouse ScrollWheel") * Sensitivity);
        size = Mathf.Clamp(size, Min, Max);
        transform.eulerAngles = new Vector3(0, 0, size);
    }
}
