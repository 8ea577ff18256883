/*
 * After a 0.1 second delay, clears the Grided and GridVisited flags, then loads the scene whose
 * build index is stored under loadlvl.
 */
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine;

public class LastLvl : MonoBehaviour
{
    void Awake()
    {
        StartCoroutine(Wait());
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.1f);
        PlayerPrefsX.SetBool("Grided", false);
        PlayerPrefsX.SetBool("GridVisited", false);
        SceneManager.LoadScene(PlayerPrefs.GetInt("loadlvl"));
    }

}
