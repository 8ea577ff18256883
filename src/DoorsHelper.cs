using UnityEngine;

public class DoorsHelper : MonoBehaviour
{
    public string number;
    public GameObject main;
    public Vector2 exit;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (other.GetType() == typeof(BoxCollider2D))
            { 
                main.GetComponent<Doors>().Add(number);
                main.GetComponent<Doors>().DisableTables();
                other.gameObject.GetComponent<Transform>().position = exit;
            }
        }
    }
}
