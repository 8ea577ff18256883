/*
 * Every half second, focus moves to the next of seven rows. Update eases only the current row
 * toward its end point, so earlier rows stop wherever they are. When i reaches 7, the repeat is
 * cancelled and NumbersBulge is enabled.
 */
using UnityEngine;

public class FallDots : MonoBehaviour
{
    public GameObject[] raws;
    public Transform[] ends;
    private int i = -1;
    public float transitionSpeed = 10f;

    void Start()
    {
        InvokeRepeating("Fall", 0.5f, 0.5f);
    }

    void Update()
    {
        if (i != -1 && i < 7)
        {
            Vector2 end = ends[i].transform.position;
            raws[i].transform.position = Vector2.Lerp(raws[i].transform.position, end, Time.deltaTime * transitionSpeed);
        }
    }

    void Fall()
    {
        i++;

        if (i == 7)
        {
            CancelInvoke();
            gameObject.GetComponent<NumbersBulge>().enabled = true;
        }
    }
}
