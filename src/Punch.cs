/*
 * Launches the body once with a random force inside the Min/Max ranges and spins it RotationSpeed
 * degrees per frame until its first collision disables the component.
 */
using UnityEngine;

public class Punch : MonoBehaviour {
    public float MinX;
    public float MaxX;
    public float MinY;
    public float MaxY;
    public float RotationSpeed;
    void Start ()
    {
        GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(MinX, MaxX), Random.Range(MinY, MaxY)));
    }
	
	void Update ()
    {
        if(RotationSpeed != 0)
        {
            transform.Rotate(0, 0, RotationSpeed);
        }
	}
    void OnCollisionEnter2D(Collision2D other)
    {
        this.enabled = false;
    }

}
