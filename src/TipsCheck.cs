/*
 * Deals five random tip numbers once, stores them in PlayerPrefs and shows each unused tip's
 * number. Used tips get the UsedTip sprite with their animation and label off. When all five are
 * used, the Door opens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class TipsCheck : MonoBehaviour
{
    public GameObject[] Imgs;
    public Sprite UsedTip;
    int r;
    Door _door;
    void Start()
    {
        _door = FindObjectOfType<Door>();
        bool b = true;
        for (int i = 1; i < 6; i++)
        {
            // TipsUsed is saved after the first run, so numbers are drawn only once.
            if (!PlayerPrefsX.GetBool("TipsUsed"))
                PlayerPrefs.SetInt("tip_num_" + i, Generate(i));

            if (!PlayerPrefsX.GetBool("tip_used_" + i))
            {
                b = false;
                Imgs[i - 1].GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("tip_num_" + i).ToString();
            }
            else
            {
                Imgs[i - 1].GetComponent<Animator>().enabled = false;
                Imgs[i - 1].GetComponentInChildren<Text>().enabled = false; 
                Imgs[i - 1].GetComponent<Image>().sprite = UsedTip;
            }
        }
        PlayerPrefsX.SetBool("TipsUsed", true);
        if (b)
        {
            _door.Open();
            for (int i = 1; i < 6; i++)
            {
            }
        }
    }
    /// <summary>
    /// Returns an int from 1 to 87 that differs from tips 1 to q-1. On a clash, i becomes 0, the
    /// loop increment brings it back to 1, and a fresh number is drawn.
    /// </summary>
    static int Generate(int q)
    {
        int r;
        r = UnityEngine.Random.Range(1, 88);
        for (int i = 1; i < q; i++)
        {
            if (i == 1)
                r = UnityEngine.Random.Range(1, 88);
            if (r == PlayerPrefs.GetInt("tip_num_" + i))
                i = 0;
        }
        return r;
    }
}
