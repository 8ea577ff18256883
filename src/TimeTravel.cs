/*
 * Spawns copies of the clone prefab at a fixed point, up to max, with the count starting at 1.
 * Generate and Decrease keep that count in step, and R reloads a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TimeTravel : MonoBehaviour
{
    public Transform clone;
    public Vector3 vctr;
    public Text text;
    public int max = 20;
    public int current = 1;
    void Start()
    {

    }

    void Update()
    {
        if (current == max)
        {
            text.text = LocalizationManager.instance.GetLocalizedValue("lvl_respawn2");
        }
        else
        {
            text.text = LocalizationManager.instance.GetLocalizedValue("lvl_respawn1");
        }

        // GetSceneAt(0) is the first currently loaded scene, which may differ from build index 0.
        if (Input.GetKeyDown(KeyCode.R)) SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
    }

    public void Generate()
    {
        if (current < max)
        {
            Instantiate(clone, vctr, Quaternion.identity);
            current++;
        }
    }
    public void Decrease()
    {
        if (current > 1)
        {
            current--;
        }
    }
}
