/*
 * Pages through an array of objects by hiding the current page and showing its neighbour. Next
 * stops at PageLimit and Prev stops at 0, so PageLimit must be below Pages.Length.
 */
using UnityEngine;

public class Levels : MonoBehaviour {

    public GameObject[] Pages;
    public int PageLimit;
    public int Page;

    public void Next()
    {
        if (Page != PageLimit)
        {
            Pages[Page].SetActive(false);
            Page++;
            Pages[Page].SetActive(true);
        }
    }
    public void Prev()
    {
        if (Page != 0)
        {
            Pages[Page].SetActive(false);
            Page--;
            Pages[Page].SetActive(true);
        }
    }
}
