/*
 * A one-time power-up: when the player enters its trigger, it raises the character's jump force to
 * 1000 and shows a localized message. After three seconds it may swap the message, then it removes
 * itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets._2D
{
    public class PowerJump : MonoBehaviour
    {
        public GameObject _Text;
        public GameObject Boss;
        public GameObject Player;
        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.tag == "Player")
            {
                other.GetComponent<PlatformerCharacter2D>().m_JumpForce = 1000;
                StartCoroutine(Texting());
            }
        }

        IEnumerator Texting ()
        {
            _Text.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 50);
            _Text.GetComponent<UnityEngine.UI.Text>().text = LocalizationManager.instance.GetLocalizedValue("lvl_boss14");
            // Hiding the sprite and collider, instead of destroying the object at once, keeps the
            // coroutine running while stopping the player from triggering it again.
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;

            yield return new WaitForSeconds(3f);

            // The second, taller message appears only if both Boss and Player are above y = 3.5
            // after the wait; otherwise the first message stays.
            if (Boss.transform.position.y > 3.5f)
            {
                if (Player.transform.position.y > 3.5f)
                {
                    _Text.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 120);
                    _Text.GetComponent<UnityEngine.UI.Text>().text = LocalizationManager.instance.GetLocalizedValue("lvl_boss1");
                }
                
            }

            Destroy(gameObject);

        }
    }
}
