using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewSelection : MonoBehaviour
{
    public RectTransform selectionBox;
    private Vector2 initialClickPosition = Vector2.zero;
    public Material mat;
    public List<GameObject> outline;
    public List<GameObject> selected;
    void Start()
    {
        selectionBox.GetComponent<Image>().color = mat.GetColor("_NewColor2");
        selectionBox.GetComponent<Outline>().effectColor= mat.GetColor("_NewColor");
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            initialClickPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);  // save where this began
            selectionBox.anchoredPosition = initialClickPosition;                               // relocate the box to where you pressed the mouse
        }

        if (Input.GetMouseButton(0))  // while the mouse is down, you're dragging
        {
            // current mouse position
            Vector2 mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

            // find difference
            Vector2 difference = mousePos - initialClickPosition;

            // our new anchored position will be at least where we started
            Vector2 adjustedAnchoredPosition = initialClickPosition;

            // instead of mouseDown location being in upper-left of selection box, we need it to be
            // in the middle, so we need to adjust a bit
            if (difference.x < 0)
            {
                adjustedAnchoredPosition.x = mousePos.x;
                difference.x = -difference.x;   // make sure we have a positive value for size
            }

            if (difference.y < 0)
            {
                adjustedAnchoredPosition.y = mousePos.y;
                difference.y = -difference.y;
            }

            // set the box's position & size
            selectionBox.anchoredPosition = adjustedAnchoredPosition;
            selectionBox.sizeDelta = difference;
            selectionBox.gameObject.GetComponent<BoxCollider2D>().size = new Vector2(selectionBox.rect.width, selectionBox.rect.height);
            selectionBox.gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(selectionBox.rect.width / 2, selectionBox.rect.height / 2);
            if (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Delete))
            {
                Delete();
            }
        }

        if (Input.GetMouseButtonUp(0))  // mouse is up, we're done
        {
            initialClickPosition = Vector2.zero;
            selectionBox.anchoredPosition = Vector2.zero;
            selectionBox.sizeDelta = Vector2.zero;
            selectionBox.gameObject.GetComponent<BoxCollider2D>().size = Vector2.zero;
            selectionBox.gameObject.GetComponent<BoxCollider2D>().offset = Vector2.zero;
            Unselect();
        }
    }
    void Unselect()
    {
        for(int i = 0; i < outline.Count; i++)
        {
            outline[i].SetActive(false);
        }
        outline = new List<GameObject>();
        selected = new List<GameObject>();
    }
    void Delete()
    {
        for (int i = 0; i < selected.Count; i++)
        {
            Destroy(selected[i]);
        }
        outline = new List<GameObject>();
        selected = new List<GameObject>();
    }
    public void Add(GameObject gb, GameObject ot)
    {
        selected.Add(gb);
        ot.SetActive(true);
        outline.Add(ot);
    }
}
