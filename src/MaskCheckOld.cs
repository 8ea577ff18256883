/*
 * Places eight keys with random lowercase letters at random cells of a 9×9 grid with 32-unit
 * steps. It then moves eight number labels onto randomly chosen key positions, each label showing
 * the key's index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MaskCheckOld : MonoBehaviour
{
    public List<Vector2> Positions;
    public List<int> Nums;
    public char[] Symbols;
    public RectTransform[] Keys;
    public Text[] txts;
    public RectTransform[] TxtNums;

    int x, y, r;
    void Start()
    {
        for (int i = 0; i < 8; i++)
        {
            // 97 is the char code of 'a', so this picks a letter from a to z.
            Symbols[i] = (char)(97 + Random.Range(0, 26));
            x = Random.Range(0, 9);
            y = Random.Range(0, 9);
            Positions.Add(new Vector2( x * 32, y * 32));
            Keys[i].anchoredPosition = Positions[i];
            Keys[i].transform.Find("Text").gameObject.GetComponent<Text>().text = Symbols[i].ToString();
        }
        for (int i = 0; i < txts.Length; i++)
            txts[i].text = ((char)(97 + Random.Range(0, 26))).ToString();
        for(int i = 0; i < 8; i++)
        {
            r = Random.Range(0, 8);
            TxtNums[i].anchoredPosition = Positions[r];
            // A used position is replaced by (999, 999), so a label that draws the same r again
            // goes to that point instead.
            Positions[r] = new Vector2(999, 999);
            TxtNums[i].transform.Find("Text").gameObject.GetComponent<Text>().text = r.ToString();
        }
    }

    void Update()
    {
        
    }
}
