using UnityEngine;

public class FollowCursor : MonoBehaviour
{
    public Camera cam;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePos = Input.mousePosition;
        Vector3 curpos = cam.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, 10));
        gameObject.GetComponent<Transform>().transform.position = curpos;



    }
}
