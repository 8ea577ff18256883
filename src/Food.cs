/*
 * Destroys any trigger collider whose name starts with "FoodPrefab" and records in ate that food
 * was eaten.
 */
using System.Collections.Generic;
using UnityEngine;

public class Food : MonoBehaviour {
    private bool ate;
    List<Transform> tail = new List<Transform>();

    void OnTriggerEnter2D(Collider2D coll)
    {
        // Food?
        if (coll.name.StartsWith("FoodPrefab"))
        {
            ate = true;
            Destroy(coll.gameObject);
        }
    }
}
