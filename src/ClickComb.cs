/*
 * One wheel of a combination lock. Clicks raise number from Start up to Limit and then wrap. Each
 * Inc stores whether number equals correct, under the parent ComboCheck's boolname plus this
 * object's name, and then asks ComboCheck to check.
 */
using UnityEngine;
using UnityEngine.UI;
public class ClickComb : MonoBehaviour
{
    public int number;
    public int correct;
    private ComboCheck main;
    public bool RandomMode;
    public int Start;
    public int Limit;
    public int Min;
    public int Max;
    public Text Visual;
    private bool LockCollision;
    private void Awake()
    {
        if (GetComponent<JumpOnNum>() != null)
        {
            // When a JumpOnNum is present, mouse clicks are ignored, but Inc stays public for
            // other callers.
            LockCollision = true;
        }
        number = Start;
        if (RandomMode)
        {
            // Int Random.Range excludes Max, so correct lies from Min to Max - 1.
            correct = Random.Range(Min, Max);
            if (Visual != null)
                Visual.text = correct.ToString();
        }
        main = transform.parent.gameObject.GetComponent<ComboCheck>();
        transform.Find("Text").gameObject.GetComponent<Text>().text = Start.ToString();
        if (correct == Start)
        {
            PlayerPrefsX.SetBool(main.boolname + gameObject.name, true);
            Debug.Log("zero" + gameObject.name);
        }
        else 
        {
            PlayerPrefsX.SetBool(main.boolname + gameObject.name, false);
        }
    }
    public void OnMouseDown()
    {
        if (!LockCollision)
            Inc();
    }
    public void Inc()
    {
        number++;
        // Example: with Start 0 and Limit 9, number 9 becomes 10 and wraps back to 0.
        if (number > Limit)
        {
            number = Start;
        }
        transform.Find("Text").gameObject.GetComponent<Text>().text = number.ToString();
        if (number == correct)
        {
            PlayerPrefsX.SetBool(main.boolname + gameObject.name, true);
        }
        else
        {
            PlayerPrefsX.SetBool(main.boolname + gameObject.name, false);
        }
        main.Check();
    }
    public void RightClick()
    {
        // This acts only in the frame the right button goes down, and it wraps below Start to
        // Limit, so 0 becomes 9.
        if (Input.GetMouseButtonDown(1) && !LockCollision)
        {
            number--;
            if(number < Start)
            {
                number = Limit;
            }
            transform.Find("Text").gameObject.GetComponent<Text>().text = number.ToString();
        }
    }
}
