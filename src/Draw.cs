/*
 * Spawns a copy of the prefab at the mouse's world position on every frame the left button is
 * held, which draws a trail.
 */
using UnityEngine;

public class Draw : MonoBehaviour
{
    public Transform _prefab;
    private Vector2 _vctr;


    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            _vctr = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
            Instantiate(_prefab, _vctr, Quaternion.identity);
        }
    }
}
