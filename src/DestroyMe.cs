/*
 * On collision with an object tagged _tag, destroys this object, first reloading the first loaded
 * scene if this object is tagged Player.
 */
using UnityEngine;

public class DestroyMe : MonoBehaviour {


    public string _tag;

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == _tag)
        {
            if (gameObject.tag == "Player")
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetSceneAt(0).name);
            }
            Destroy(gameObject);
        }
            
    }
}
