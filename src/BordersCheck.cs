/*
 * Checks a grid of buttons whose names hold an expected label and a slot number. Check records per
 * slot whether the button's child Text matches, and the door opens with its sound once all slots
 * are right. After a delay, a hint appears if fewer than half are right.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BordersCheck : MonoBehaviour
{
    private Door door;
    public Text txt;
    public string sudokuMes;
    public bool[] btns;
    public int i;
    public float seconds = 600;
    public void Awake()
    {
        door = FindObjectOfType<Door>();
    }
    void Start()
    {
        StartCoroutine(SudokuMes());
    }
    public void Check(GameObject button)
    {
        // Example: "3-5" expects text 3 and uses slot 5. Only "1-11" and "2-10" read a two-digit
        // slot; every other name reads just its third character.
        string str = button.gameObject.name.Substring(0, 1);
        if (button.gameObject.name != "1-11" && button.gameObject.name != "2-10")
        {
            i = Convert.ToInt32(button.gameObject.name.Substring(2, 1));
        }
        else
        {
            i = Convert.ToInt32(button.gameObject.name.Substring(2, 2));
        }
        if (str == button.gameObject.GetComponentInChildren<Text>().text)
        {
            btns[i] = true;
            if(BoolCheck())
            {
                Complete();
            }
        }
        else
        {
            btns[i] = false;
        }
    }
    void Complete()
    {
        door.GetComponent<Door>().SFX = true;
        door.GetComponent<Door>().Open();
        enabled = false;
    }
    bool BoolCheck()
    {
        for(int i = 0; i < btns.Length; i++)
        {
            if (btns[i] != true)
                return false;
        }
        return true;
    }
    IEnumerator SudokuMes()
    {
        yield return new WaitForSeconds(seconds);
        uint count = 0;
        for (int i = 0; i < btns.Length; i++)
        {
            if (btns[i])
                count++;
        }
        // The halving uses integer division, so 12 slots need fewer than 6 right to show the hint,
        // and 11 slots need fewer than 5.
        if (count < btns.Length / 2)
        {
            txt.text = LocalizationManager.instance.GetLocalizedValue(sudokuMes);
        }
    }
}
