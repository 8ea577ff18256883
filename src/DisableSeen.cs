/*
 * CleanSave clears a bool flag on Start. DisableSeen hides its object once it has been seen a set
 * number of times, counting in preferences under key.
 */
using UnityEngine;

public class CleanSave : MonoBehaviour
{

    public string key;
    // Use this for initialization
    void Start()
    {
        PlayerPrefsX.SetBool(key, false);
    }

}

public class DisableSeen : MonoBehaviour
{

    public string key;
    public int count;
    
    /// <summary>
    /// With count 0, the first sighting only sets the flag and any later sighting hides the object.
    /// Otherwise each sighting raises the stored int until it equals count. For example, with count
    /// 2 the object shows twice and hides from the third sighting.
    /// </summary>
    void OnBecameVisible()
    {
        if (count == 0)
        {
            if (!PlayerPrefsX.GetBool(key))
            {
                PlayerPrefsX.SetBool(key, true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(key) == count)
            {
                gameObject.SetActive(false);
            }
            else
            {
                PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + 1);
            }
        }
    }
}
