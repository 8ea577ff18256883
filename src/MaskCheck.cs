/*
 * Makes a random six-letter uppercase code, passes it to the scene's LettersCheck and scatters its
 * letters on a grid. Six distinct grid positions are drawn, redrawing any that clash with an
 * earlier one. Each position is applied to both objs, which show one letter apiece, and objsint.
 * Everything runs once in Start, and then the component disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaskCheck : MonoBehaviour {

    public string correct;

    public Vector2[] positions;
    public RectTransform[] objs;
    public RectTransform[] objsint;
    public GameObject[] Kids;

    private Vector2 r;
    public LettersCheck Main;

    void Start () {
        
        for (int i = 0; i < 6; i ++) {
            // 65 plus a value from 0 to 25 gives 'A' to 'Z'. The letters are appended to whatever
            // correct already holds.
            correct = correct + (char)(65 + Random.Range(0, 26));
        }

        Main = FindObjectOfType<LettersCheck>();
        Main.correct = correct;
        
        // The integer Random.Range excludes its max, so x is 30 to 240 in steps of 30. y is a
        // negative multiple of 30.
        positions[0] = new Vector2(Random.Range(1, 9) * 30, Random.Range(-1, -9) * 30);

        for (int i = 1; i < 6; i++)
        {
            r = new Vector2(Random.Range(1, 9) * 30, Random.Range(-1, -9) * 30);

            Debug.Log(r);
            // A clash decrements i and breaks, so the outer loop redraws the same slot. A position
            // is stored only after the last earlier slot has been compared. positions, objs and
            // objsint each need six entries.
            for (int j = 0; j < i; j++)
            {
                if (r.x == positions[j].x && r.y == positions[j].y) {
                    i--;
                    break;
                }
                else if (j == i - 1) {
                    positions[i] = r;
                }
            }
        }

        for (int i = 0; i < 6; i ++) {
            objs[i].localPosition = positions[i];
            objs[i].gameObject.GetComponentInChildren<Text>().text = correct.Substring(i, 1);
            objsint[i].localPosition = positions[i];
        }

        Kids[0].SetActive(false);
        Kids[1].SetActive(false);

        this.enabled = false;
    }

}
