/*
 * Turns this object's bloom effect on or off from the saved Bloom setting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Colorize : MonoBehaviour
{
    void Awake()
    {
        GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = PlayerPrefsX.GetBool("Bloom");
    }
}
