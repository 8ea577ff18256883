/*
 * Acts as an attachment slot: a part whose collider name equals obj updates the shared SetupCheck
 * flags only when it enters or leaves within 6 degrees of upright. Hands are accepted only after
 * the hip, and are then dropped by the mover, stripped of their Rigidbody2D, untagged and parented
 * to this slot.
 */
using UnityEngine;

public class PartAttach : MonoBehaviour {

	public string obj;
    private SetupCheck parts;
    private Moving mover;
    private GameObject handR;
    private GameObject handL;

	void Start () {
        mover = FindObjectOfType<Moving>();
        handL = GameObject.Find("HandL");
        handR = GameObject.Find("HandR");
        parts = FindObjectOfType<SetupCheck>();
	}


	void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == obj)
        {
            // DeltaAngle wraps angles, so 357 degrees gives -3 and passes, while 10 degrees fails.
            if (Mathf.Abs(Mathf.DeltaAngle(col.transform.eulerAngles.z, 0)) < 6f)
            {
                if (obj == "handR_stick" && parts.Hip)
                {
                    mover.curObj = null;
                    Destroy(col.GetComponentInParent<Rigidbody2D>());
                    col.transform.parent.gameObject.tag = "Untagged";
                    col.transform.parent.parent = gameObject.transform;
                    parts.HandR = true;
                }
                if (obj == "handL_stick" && parts.Hip)
                {
                    mover.curObj = null;
                    Destroy(col.GetComponentInParent<Rigidbody2D>());
                    col.transform.parent.gameObject.tag = "Untagged";
                    col.transform.parent.parent = gameObject.transform;
                    parts.HandL = true;
                }
                if (obj == "leg_stick")
                {
                    // Legs counts up and down, so two filled leg slots give the 2 that SetupCheck
                    // requires.
                    parts.Legs++;
                }
                if (obj == "hip_stick")
                {
                    parts.Hip = true;
                }
                if (obj == "head_stick")
                {
                    parts.Head = true;
                }
            }
        }

    }
        


    void OnTriggerExit2D(Collider2D col)
    {
        if (col.name == obj)
        {
            // The same angle test filters exits, so a part pulled out while tilted leaves its
            // count or flag unchanged.
            if (Mathf.Abs(Mathf.DeltaAngle(col.transform.eulerAngles.z, 0)) < 6f)
            {

                if (obj == "leg_stick")
                {
                    parts.Legs--;
                }
                if (obj == "hip_stick")
                {
                    // Losing the hip frees the constraints on the HandL and HandR objects found at
                    // start; the HandR and HandL flags are not cleared here.
                    parts.Hip = false;
                    handL.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                    handR.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                }
                if (obj == "head_stick")
                {
                    parts.Head = false;
                }
            }
        }

    }
}
