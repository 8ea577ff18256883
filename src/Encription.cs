/*
 * Sets up a letter-cipher puzzle. A random word is shifted letter by letter, one cloned cell per
 * shifted letter is laid out in a centred row, and each cell is labelled with its letter's
 * alphabet position. The cells' text fields and the plain word are then passed to LettersCheck.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Encription : MonoBehaviour
{
    public string[] words;
    public string baseWord = "HATER";
    public LettersCheck lettersCheck;
    public GameObject comb;
    public float distanceBetween = 10f;
    List<Text> txts = new List<Text>();

    void Start()
    {
        int n = Random.Range(0, words.Length);
        string word = Encript(words[n]);
        Debug.Log(word);
        float combWidth = comb.GetComponent<RectTransform>().sizeDelta.x;
        // With 5 letters, a width of 40 and a gap of 10, x starts at -100 and the cells sit 50
        // apart, ending at +100.
        float x = -(word.Length - 1) * (combWidth / 2f + distanceBetween / 2f);
        float y = comb.GetComponent<RectTransform>().anchoredPosition.y;
        for (int i = 0; i < word.Length; i++)
        {
            var cell = Instantiate(comb, comb.transform.parent);
            cell.GetComponent<RectTransform>().anchoredPosition = new Vector2(x + (combWidth + distanceBetween) * i, y);
            // Subtracting 64 turns uppercase letters into 1–26; for example, 'B' (66) becomes 2.
            cell.GetComponentsInChildren<Text>()[1].text = (word[i] - 64).ToString();
            txts.Add(cell.GetComponentInChildren<Text>());
        }
        comb.SetActive(false);
        lettersCheck.texts = new Text[txts.Count];
        for (int i = 0; i < txts.Count; i++)
        {
            lettersCheck.texts[i] = txts[i];
        }
        lettersCheck.correct = words[n];
    }

    private string Encript(string word)
    {
        string res = string.Empty;
        foreach (char ch in word)
        {
            int i = 0;
            while (i < baseWord.Length)
            {
                // A letter that comes right after a base-word letter shifts down, and every other
                // letter shifts up: with HATER, 'B' becomes 'A' and 'C' becomes 'D'.
                if (baseWord[i] == ch - 1)
                {
                    res += (char)(ch - 1);
                    break;
                }
                i++;
            }
            if (i == baseWord.Length)
                res += (char)(ch + 1);
        }
        return res;
    }
}
