/*
 * Keeps the object active only from 21 to 31 December, optionally across scene loads. An object
 * named Snow takes its particle colour from the saved Col1.
 */
using UnityEngine;

public class DateEvent : MonoBehaviour
{
    public bool DontDestroy;
    void Awake()
    {
        if (DontDestroy)
            DontDestroyOnLoad(gameObject);
        if (System.DateTime.Now.Month == 12 && System.DateTime.Now.Day > 20)
            gameObject.SetActive(true);
        else
            gameObject.SetActive(false);
        if (name == "Snow")
        {
            GetComponent<ParticleSystem>().startColor = PlayerPrefsX.GetColor("Col1");
        }
    }
}
