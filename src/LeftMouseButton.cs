using UnityEngine;
using UnityEngine.Apple.ReplayKit;
using UnityEngine.UI;




public class LeftMouseButton : MonoBehaviour
{
    GameObject square;
    Vector3 circleOffset;
    Rigidbody2D rb;
    RigidbodyConstraints2D startFreezes;
    private void Awake()
    {
        circleOffset = GetComponent<CircleCollider2D>().offset;//смещение круглого коллайдера от центра объекта
        rb = GetComponent<Rigidbody2D>();//кэшируем риджидбоди
        startFreezes = rb.constraints;//кэшируем начальные заморозки, чтобы потом их восстановить
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rb.constraints = RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;//замораживает игрока, чтобы не проваливаться сквозь пол
            square = new GameObject("squareForPlayer");//создает бокс коллайдер
            square.layer = GameObject.Find("ground_left").layer;
            square.transform.parent = transform;
            square.transform.position = transform.position + circleOffset;
            square.AddComponent<BoxCollider2D>();
            square.GetComponent<BoxCollider2D>().isTrigger = true;
        }

        if (Input.GetMouseButtonUp(0))
        {
            rb.constraints = startFreezes;
            Destroy(square);
        }
    }
}
