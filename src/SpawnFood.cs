/*
 * After 3 seconds and then every 4 seconds, places food on whole-number cells under this object
 * while fewer than three are out; Snake lowers count once food is eaten.
 */
using UnityEngine;

public class SpawnFood : MonoBehaviour {

    public GameObject foodPrefab;
    public Transform borderTop, borderBottom, borderLeft, borderRight;
    GameObject food;
    public int count;

	// Use this for initialization
	void Start () {
        InvokeRepeating("Spawn", 3, 4);
	}

    void Spawn()
    {
        // The cast truncates toward zero, so x spans -8 to 8 and y -2 to 5; -7.9 gives -7.
        int x = (int)Random.Range(-8.5f, 8.5f);
        int y = (int)Random.Range(-2.5f, 5.5f);
        if (count < 3)
        {
            count++;
            food = (GameObject)Instantiate(foodPrefab, new Vector2(x, y), Quaternion.identity);
            food.transform.parent = transform;
        }
    }

}
