/*
 * On a matching trigger entry, shows words[0], then words[1] two seconds later, and then disables
 * itself.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class TriggerText : MonoBehaviour
{
    public string ObjName;
    public string ObjTag;
    public string[] words;
    public Text txt;
    void OnTriggerEnter2D(Collider2D col)
    {
        // Trigger messages still reach a disabled component, so once done it ignores them.
        if (!enabled) return;
        // Matches by name only, tag only, or both, depending on which fields are set. If neither
        // is set, nothing matches.
        if (ObjTag == string.Empty && ObjName != string.Empty)
        {
            if (col.gameObject.name == ObjName)
                StartCoroutine(Change());
        }
        else if (ObjTag != string.Empty && ObjName == string.Empty)
        {
            if (col.gameObject.tag == ObjTag)
                StartCoroutine(Change());
        }
        else if (ObjTag != string.Empty && ObjName != string.Empty)
        {
            if (col.gameObject.tag == ObjTag && col.gameObject.name == ObjName)
                StartCoroutine(Change());
        }
    }
    IEnumerator Change()
    {
        txt.text = LocalizationManager.instance.GetLocalizedValue(words[0]);
        yield return new WaitForSeconds(2f);
        txt.text = LocalizationManager.instance.GetLocalizedValue(words[1]);
        enabled = false;
    }
}
