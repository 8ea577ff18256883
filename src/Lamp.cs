using UnityEngine;
public class Lamp : MonoBehaviour
{
    public bool on;
    public Sprite On, Off;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!on && other.GetType() == typeof(BoxCollider2D))
        {
            on = true;
            gameObject.GetComponent<SpriteRenderer>().sprite = On;
        }
        else if (on && other.GetType() == typeof(BoxCollider2D))
        {
            on = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = Off;
        }
        GetComponentInParent<LightsCheck>().Check();
    }

}
