/*
 * Starting one second after Start, spawns a copy of _platform every half second at a random point
 * inside the min/max X and Y box, at z zero.
 */
using UnityEngine;

public class SpawnPlatfroms : MonoBehaviour
{
    public Transform _platform;
    public float minY;
    public float maxY;
    public float minX;
    public float maxX;

    private Vector3 _vctr;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("Spawn", 1f, 0.5f);
    }

    void Update()
    {
        
    }

    void Spawn()
    {
        _vctr = new Vector3(Random.Range(minX, maxX), Random.Range(minY, maxY), 0f);
        Instantiate(_platform, _vctr, Quaternion.identity);
    }
}
