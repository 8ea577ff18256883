using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SnakeMobile : MonoBehaviour {

    public GameObject tailPrefab;
    private bool ate = false;
    private List<Transform> tail = new List<Transform>();

    public AudioClip Eat;
    private int score;
    public Text _text;
    public GameObject player;
    public GameObject platforms;
    public GameObject[] Walls;
    public GameObject spawner;
    public GameObject particles;

    private Vector2 dir = Vector2.right;

    // Use this for initialization
    void Start () {
        InvokeRepeating("Move", 0.3f, 0.3f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Up() {
        transform.eulerAngles = new Vector3(0, 0, 90); //90
        GetComponent<SpriteRenderer>().flipY = false;
    }

    public void Down() {
        transform.eulerAngles = new Vector3(0, 0, -90);
        GetComponent<SpriteRenderer>().flipY = false;
    }

    public void Left() {
        transform.eulerAngles = new Vector3(0, 0, 180); //180
        GetComponent<SpriteRenderer>().flipY = true;
    }

    public void Right() {
        transform.eulerAngles = new Vector3(0, 0, 0);
        GetComponent<SpriteRenderer>().flipY = false;
    }

    void Move()
    {
        // Save current position (gap will be here)
        Vector2 v = transform.position;

        // Move head into new direction (now there is a gap)
        transform.Translate(dir);

        // Ate something? Then insert new Element into gap
        if (ate)
        {
            // Load Prefab into the world
            GameObject g = Instantiate(tailPrefab,
                                      v,
                                      Quaternion.identity);
            g.transform.parent = spawner.transform;

            // Keep track of it in our tail list
            tail.Insert(0, g.transform);

            // Reset the flag
            ate = false;
            spawner.GetComponent<SpawnFood>().count--;
        }

        // Do we have a Tail?
        else if (tail.Count > 0) {

            tail.Last().position = v;
            tail.Insert(0, tail.Last());
            tail.RemoveAt(tail.Count - 1);

        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // Food?
        if (coll.name.StartsWith("FoodPrefab"))
        {
            // Get longer in next Move call
            ate = true;

            // Remove the Food
            score++;

            _text.text = "score : " + score;
            _text.gameObject.transform.localScale = new Vector2(0.5f, 0.5f);
            GetComponent<AudioSource>().PlayOneShot(Eat, 1f);
            Destroy(coll.gameObject);

            if (score == 10) {
                for (int i = 0; i < Walls.Length; i++) {
                    Walls[i].GetComponent<BoxCollider2D>().isTrigger = false;
                }
                player.SetActive(true);
                particles.SetActive(true);
                Destroy(spawner);
                Destroy(platforms);
                Destroy(gameObject);
            }
        }
        // Collided with Tail or Border
        else
        {
            SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
        }
    }
}
