/*
 * Kills this object when it hits something tagged _tag or _tag2, also destroying the other object
 * if Delete is set. Kill spawns an explosion when _tag is Torpedo, destroys a parent named Player,
 * adds one to the deaths pref, then destroys itself and spawns particles.
 */
using UnityEngine;

public class DestroyOnColl : MonoBehaviour {

    public string _tag;
    public string _tag2;
    public bool Delete;

    float Height;


    public GameObject particles;

    public GameObject explosion;

    void OnCollisionEnter2D(Collision2D col)
    {

        if (col.gameObject.tag == _tag || col.gameObject.tag == _tag2)
        {
            if (Delete)
                Destroy(col.gameObject);

            Kill();
        }
    }

    public void Kill()
    {
        if (_tag == "Torpedo")
            Instantiate(explosion, transform.position, Quaternion.identity);
        if (transform.parent.name == "Player")
        {
            Destroy(transform.parent.gameObject);

        }
        PlayerPrefs.SetInt("deaths", PlayerPrefs.GetInt("deaths") + 1);
        Destroy(gameObject);
        Instantiate(particles, transform.position, Quaternion.identity);

    }
}
