/*
 * W and S move this object 2 units along z, and only layers whose z equals the new position keep
 * their collider and outline enabled. The first such key press switches the camera to perspective,
 * hides the hint text and sets anim. From then on, each frame lerps the camera toward newPos and
 * turns it about the x axis until the total turn reaches rotationDegreesAmount.
 */
using UnityEngine;
using UnityEngine.UI;
public class LayerMoving : MonoBehaviour
{
    public Camera _cam;
    public Vector3 newPos;
    private bool isPerspectve;
    private bool anim;

    public float transitionSpeed;
    public float rotationDegreesAmount = 90;
    public float degreesPerSecond = 45;
    /// <summary>
    /// Degrees turned so far. At 45 degrees per second, a 90-degree turn takes about 2 seconds.
    /// </summary>
    float totalRotation = 0;
    public Text text;
    public Layers[] layers;
    [System.Serializable]
    public class Layers
    {
        public Collider2D col;
        public int z;
        public GameObject outline;
    }

    // Start is called before the first frame update
    public LayerMoving()
    {

    }
    void Start()
    {

    }

    void Update()
    {
        if (anim)
        {
            // Lerp covers deltaTime × transitionSpeed of the remaining distance each frame, so the
            // camera slows as it nears newPos.
            _cam.GetComponent<Transform>().transform.position = Vector3.Lerp(_cam.GetComponent<Transform>().transform.position, newPos,
            Time.deltaTime * transitionSpeed);
            if (Mathf.Abs(totalRotation) < Mathf.Abs(rotationDegreesAmount))
            {
                SwingOpen();
            }
        }


        if (Input.GetKeyDown(KeyCode.S))
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 2);
            if (!isPerspectve)
            {
                Anim();
            }

        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z + 2);
            if (!isPerspectve)
            {
                Anim();
            }

        }

        for (int i = 0; i < layers.Length; i++)
        {
            layers[i].col.enabled = false;
            layers[i].outline.gameObject.SetActive(false);
            // This is an exact float comparison and the object's z changes only in steps of 2, so
            // a layer is active only when its z lies on those steps.
            if (gameObject.transform.position.z == layers[i].z)
            {
                layers[i].col.enabled = true;
                layers[i].outline.gameObject.SetActive(true);
            }

        }
    }

    private void Anim()
    {
        // Setting isPerspectve makes this switch happen only on the first W or S press.
        isPerspectve = true;
        _cam.GetComponent<Camera>().orthographic = false;
        anim = true;
        text.gameObject.SetActive(false);
    }

    private void SwingOpen()
    {
        float angle = _cam.transform.rotation.eulerAngles.x;
        // The rotation is rebuilt around x alone, so any y or z rotation of the camera is dropped
        // each step.
        _cam.GetComponent<Transform>().transform.rotation = Quaternion.AngleAxis(angle + Time.deltaTime * degreesPerSecond, Vector3.right);
        totalRotation += Time.deltaTime * degreesPerSecond;
    }
}
