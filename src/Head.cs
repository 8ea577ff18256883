/*
 * Makes the head follow the mouse smoothly until it touches ground. On contact it stops following,
 * shows the death sprite and falls under gravity.
 */
using UnityEngine;

public class Head : MonoBehaviour
{
    public Camera cam;
    public float transitionSpeed;
    public Sprite deathSprite;
    bool _move = true;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (_move == true)
        {
            Vector3 mousePos = Input.mousePosition;
            Vector3 newpos = cam.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, 10f));
            // Lerping by deltaTime × speed closes a fraction of the gap each frame: at speed 5 and
            // 60 fps, the head moves about 8% of the remaining distance per frame.
            gameObject.GetComponent<Transform>().transform.position = Vector3.Lerp(gameObject.GetComponent<Transform>().transform.position, newpos, Time.deltaTime * transitionSpeed);
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Ground")
        {
            _move = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = deathSprite;
            gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
    }
}
