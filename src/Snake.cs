/*
 * Snake minigame head: Move steps one unit every 0.2 seconds and drags the tail behind it. Eating
 * food grows the tail, and any other trigger reloads the scene. Five foods end the minigame: walls
 * become solid, the player activates and the minigame objects are removed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Snake : MonoBehaviour
{
    public GameObject tailPrefab;
    bool ate = false;
    Vector2 dir = Vector2.right;
    List<Transform> tail = new List<Transform>();
    private int score;
    public AudioClip Eat;
    public UnityEngine.UI.Text _text;
    public GameObject player;
    public GameObject platforms;
    public GameObject[] Walls;
    public GameObject spawner;
    public GameObject particles;
    void Start()
    {
        InvokeRepeating("Move", 0.2f, 0.2f);
    }
    void Update()
    {
		// WASD only rotates the head; Translate moves along the local right axis, so the rotation
		// sets the travel direction. flipY at 180 degrees keeps the sprite upright.
		if (Input.GetKey (KeyCode.D)) {
			transform.eulerAngles = new Vector3 (0, 0, 0);
			GetComponent<SpriteRenderer> ().flipY = false;
		} else if (Input.GetKey (KeyCode.S)) {
			transform.eulerAngles = new Vector3 (0, 0, -90);
			GetComponent<SpriteRenderer> ().flipY = false;
		} else if (Input.GetKey (KeyCode.A)) {
			transform.eulerAngles = new Vector3 (0, 0, 180);
			GetComponent<SpriteRenderer> ().flipY = true;
		} else if (Input.GetKey (KeyCode.W)) {
			transform.eulerAngles = new Vector3 (0, 0, 90);
			GetComponent<SpriteRenderer> ().flipY = false;
		}
    }

    void Move()
    {

        Vector2 v = transform.position;

        transform.Translate(dir);

       

        if (ate)
        {
            // The new segment goes at the old head position, and count-- lets SpawnFood place more
            // food.
            GameObject g = (GameObject)Instantiate(tailPrefab,v,Quaternion.identity);
            g.transform.parent = spawner.transform;
            tail.Insert(0, g.transform);
            ate = false;
            spawner.GetComponent<SpawnFood>().count--;
        }

        else if (tail.Count > 0)
        {
            // Only the last segment moves, to where the head was, and it becomes first: tail [A,
            // B, C] becomes [C, A, B], with C at v.
            tail.Last().position = v;

            tail.Insert(0, tail.Last());
            tail.RemoveAt(tail.Count - 1);
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {

      // Food is matched by name prefix; every other trigger the head enters reloads the first
      // loaded scene.
      if (coll.name.StartsWith("FoodPrefab"))
        {
            ate = true;
            score++;
            _text.text = LocalizationManager.instance.GetLocalizedValue("score_text")+ score;
            GetComponent<AudioSource>().PlayOneShot(Eat, 1f);
            Destroy(coll.gameObject);
			if (score == 5)
            {
                
                for (int i = 0; i < Walls.Length; i++)
                {
                    Walls[i].GetComponent<BoxCollider2D>().isTrigger = false;
                }
                player.SetActive (true);
                particles.SetActive(true);
                Destroy(spawner);
                Destroy(platforms);
                Destroy(this.gameObject);
                // This removes only the Text component and leaves its GameObject in place.
                Destroy(_text);
            }
        }
         else
        {
            SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
        }
    }
}
