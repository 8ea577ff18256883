/*
 * On Awake, copies a saved colour into the material property named by col; the colour's key is the
 * coltype name.
 */
using UnityEngine;

public class MatLoad : MonoBehaviour {

    public Material target;
    public ColName col;
    public ColType coltype;
    void Awake()
    {
        target.SetColor(col.ToString(), PlayerPrefsX.GetColor(coltype.ToString()));
    }
}
