/*
 * Spins the object around z by Speed degrees every frame.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    public float Speed;
    void Update()
    {
        transform.Rotate(0, 0, Speed);
    }
}
