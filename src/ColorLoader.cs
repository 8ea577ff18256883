/*
 * Recolours the host object from properties of the shared target material. Awake detects the
 * component kind once, checking camera, then text, then sprite, else image, and stores it in flags
 * that Update reads. Camera and text hosts are coloured in Awake; sprite and image hosts are
 * coloured only by Update when Realtime is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorLoader : MonoBehaviour
{
    public Text[] txts;
    public Text[] bonustext;
    public Material target;
    public bool Realtime;
    /// <summary>
    /// Awake sets exactly one of these flags, so Update's final branch treats cam as the only
    /// remaining case.
    /// </summary>
    bool cam, sprt, txt, img;

    public Colorz col;
    void Start()
    {

    }

    void Awake()
    {
        if (GetComponent<Camera>() != null)
        {
            cam = true;
            txt = false;
            sprt = false;
            img = false;
        }
        else if (GetComponent<Text>() != null)
        {
            cam = false;
            txt = true;
            sprt = false;
            img = false;
            // The material property name is the ToString() text of col, so col chooses which theme
            // colour the label takes.
            GetComponent<Text>().color = target.GetColor(col.ToString());
        }
        else if (GetComponent<SpriteRenderer>() != null)
        {
            cam = false;
            txt = false;
            sprt = true;
            img = false;
        }
        else
        {
            cam = false;
            txt = false;
            sprt = false;
            img = true;
        }
        if (cam)
        {
            GetComponent<Camera>().backgroundColor = target.GetColor("_NewColor2");
            // Replaces any txts set in the Inspector with every active Text in the scene when
            // Awake runs.
            txts = FindObjectsOfType<Text>();
            if (bonustext.Length != 0)
            {
                for (int i = 0; i < bonustext.Length; i++)
                {
                    bonustext[i].color = target.GetColor("_NewColor");
                }
            }
            for (int i = 0; i < txts.Length; i++)
            {
                // Pure white labels are skipped; only coloured labels take the target material and
                // an outline recolour.
                if (txts[i].color != Color.white)
                {
                    txts[i].material = target;
                    if (txts[i].GetComponent<Outline>() != null)
                    {
                        txts[i].GetComponent<Outline>().effectColor = target.GetColor("_NewColor2");
                    }
                }
            }
        }

    }

    void Update()
    {
        if (Realtime)
        {
            if (txt)
            {
                GetComponent<Text>().color = target.GetColor(col.ToString());
            }
            else if (sprt)
            {
                GetComponent<SpriteRenderer>().color = target.GetColor("_NewColor2");
            }
            else if (img)
            {
                GetComponent<Image>().color = target.GetColor(col.ToString());
            }
            else
            {
                GetComponent<Camera>().backgroundColor = target.GetColor("_NewColor2");
            }
        }
    }
}
