/*
 * A coroutine that clears GunDone's timeUp, waits a random 0.3–0.5 s and then sets timeUp again.
 * It runs only when started with StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets._2D
{
    public class Cowboy : MonoBehaviour
    {
        public GunDone main;

        public IEnumerator EnemyAttack()
        {
            main.timeUp = false;
            yield return new WaitForSeconds(Random.Range(0.3f, 0.5f));
            main.timeUp = true;
        }

    }
}
