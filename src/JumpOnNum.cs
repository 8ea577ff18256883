/*
 * Calls Inc on the attached ClickComb when the player collides, then ignores further player hits
 * for 0.1 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JumpOnNum : MonoBehaviour
{
    bool Used;

    private void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "Player" && Used == false)
        {
            StartCoroutine(Hit());
        }
    }

    IEnumerator Hit()
    {
        GetComponent<ClickComb>().Inc();
        Used = true;
        yield return new WaitForSeconds(0.1f);
        Used = false;
    }
}
