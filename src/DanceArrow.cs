using UnityEngine;

public class DanceArrow : MonoBehaviour {


    public Sprite[] Type;
    public int Num; 
	// Use this for initialization
	void Start () {
        Num = Random.Range(0, Type.Length);
        GetComponent<SpriteRenderer>().sprite = Type[Num];
    }

    public float x = -4;

    // Update is called once per frame
    void Update () {
        x = x + 0.03f;
        transform.position = new Vector2(x, 1);
        if(transform.position.x >= 4)
        {
            Destroy(gameObject);
        }
	}
}
