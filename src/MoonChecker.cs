/*
 * Picks a random moon phase from 1 to 8 for each moon, stores it in NumsCheck.Nums and shows the
 * matching sprite. Which sprite set is used depends on the brightness of two saved colours. The
 * component disables itself after Start.
 */
using UnityEngine;

public class MoonChecker : MonoBehaviour {

    public SpriteRenderer[] moons;
    public Sprite[] spts, spts2;

    public bool invert;

    public NumsCheck Checker;

    void Start () {

        Color col1 = PlayerPrefsX.GetColor("Col1");
        Color col2 = PlayerPrefsX.GetColor("Col2");
        // The colours are weighted 0.3, 0.59 and 0.11. White scores 1.0 and pure red 0.3, so a
        // white Col1 with a red Col2 selects spts2.
        double gray1 = col1.r * 0.3 + col1.g * 0.59 + col1.b * 0.11;
        double gray2 = col2.r * 0.3 + col2.g * 0.59 + col2.b * 0.11;

        Debug.Log(gray1 + "\n" + gray2);

        if (gray1 < gray2)
        {
            invert = true;
        } else
        {
            invert = false;
        }
        
        for (int i = 0; i < moons.Length; i ++)
        {
            int r = Random.Range(0, 8);
            // Nums stores r + 1 while the sprite arrays use r. Nums, spts and spts2 need at least
            // as many entries as moons.
            Checker.Nums[i] = r + 1;
            if (invert)
            {
                moons[i].sprite = spts[r];
            } else
            {
                moons[i].sprite = spts2[r];
            }
        }

        this.enabled = false;
    }
}
