/*
 * On start, copies each field's correct value into Nums and shows the Pics sprite with that index
 * in the matching renderer.
 */
using UnityEngine;
using UnityEngine.UI;
public class MagnifierCheck : MonoBehaviour
{
    public int[] Nums;
    public Sprite[] Pics;
    public SpriteRenderer[] Renderers;
    public ClickComb[] Fields;
    void Start()
    {
        for (int i = 0; i < Fields.Length; i++)
        {
            Nums[i] = Fields[i].correct;
            Renderers[i].sprite = Pics[Nums[i]];
        }
    }
}
