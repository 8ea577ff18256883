/*
 * Moves the player one unit per W, A, S or D press on the x-z plane within the min and max bounds,
 * then locks input for 0.3 real-time seconds. Each move calls Step on every block's BlockWaves, so
 * the blocks advance only when the player does. Touching an Enemy spawns an explosion, hides the
 * sprite, stops input and reloads the first scene after two real-time seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerWave : MonoBehaviour
{
    public float minX;
    public float maxX;
    public float minZ;
    public float maxZ;
    public GameObject[] blocks;
    public GameObject Explosion;
    bool canMove = true;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.D))
        {
            // The bound test is exact equality, so the player stays in bounds only if the start
            // position lies a whole number of units from each bound.
            if ((gameObject.transform.position.x != maxX) && canMove)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x + 1, gameObject.transform.position.y,
                    gameObject.transform.position.z);
                // Clearing canMove also makes any other key pressed in the same frame do nothing.
                canMove = false;
                FlipX(false);
                Increase();
                StartCoroutine(Wait(0.3f));
            }
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            if ((gameObject.transform.position.z != maxZ) && canMove)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y,
                    gameObject.transform.position.z + 1);
                canMove = false;
                Increase();
                StartCoroutine(Wait(0.3f));
            }
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            if ((gameObject.transform.position.x != minX) && canMove)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x - 1, gameObject.transform.position.y,
                    gameObject.transform.position.z);
                canMove = false;
                FlipX(true);
                Increase();
                StartCoroutine(Wait(0.3f));
            }
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            if ((gameObject.transform.position.z != minZ) && canMove)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y,
                    gameObject.transform.position.z - 1);
                canMove = false;
                Increase();
                StartCoroutine(Wait(0.3f));
            }
        }
    }

    void Increase()
    {
        for (int i = 0; i < blocks.Length; i++)
        {
            blocks[i].GetComponent<BlockWaves>().Step();
        }
    }

    void FlipX(bool flip)
    {
        gameObject.GetComponent<SpriteRenderer>().flipX = flip;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            Instantiate(Explosion, transform.position, Quaternion.identity);
            GetComponent<SpriteRenderer>().enabled = false;
            // Coroutines keep running on a disabled component, so the reload below still happens.
            enabled = false;
            StartCoroutine(Kill(2f));
        }
    }
    IEnumerator Wait(float waitTime)
    {
        // A real-time wait ignores Time.timeScale.
        yield return new WaitForSecondsRealtime(waitTime);
        canMove = true;
    }
    IEnumerator Kill(float waitTime)
    {
        yield return new WaitForSecondsRealtime(waitTime);
        // GetSceneAt(0) is the first of the currently loaded scenes, and this loads it again.
        SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
    }
}
