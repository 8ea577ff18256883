/*
 * A boss enemy. Start caches its components, finds the Player-tagged object and fills DeathPhrase
 * with localized lines. Attack is a coroutine that lunges toward the player and then holds the
 * boss in place while the attack animation plays. Collisions decide the outcome. Hitting the door
 * knocks it away. Reaching KillZone destroys the boss, with a message that depends on whether the
 * player still exists. Touching the player kills them through DestroyOnColl and shows a random
 * taunt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Muscular : MonoBehaviour {
    
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
        anim = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();
        physx = GetComponent<Rigidbody2D>();

        for (int i = 0; i < DeathPhrase.Length; i++)
        {
            // Entry i receives key lvl_boss(i + 4), so three entries use lvl_boss4 to lvl_boss6.
            DeathPhrase[i] = LocalizationManager.instance.GetLocalizedValue("lvl_boss" + (i + 4).ToString());
        }
    }

    private Rigidbody2D physx;
    private Animator anim;
    private SpriteRenderer sprite;
    private GameObject player;

    public AudioClip doorSound;

    public Door door;

    public Text _text;
    public string[] DeathPhrase;

    public bool triggered;

    public float force;

    public IEnumerator Attack() {
        //move towards the target

        physx.constraints = RigidbodyConstraints2D.None;
        // After both assignments only rotation is frozen, which releases any X freeze left by an
        // earlier attack.
        physx.constraints = RigidbodyConstraints2D.FreezeRotation;

        anim.SetBool("Attack", true);
        
        // With the player to the right, the push is force * 2. One second later, a Jump press in
        // that frame adds force * 3. With the player to the left, the push is force * -1 and there
        // is no wait.
        if (player.transform.position.x > transform.position.x)
        {
            sprite.flipX = false;
            physx.AddForce(new Vector2(force * 2, 0));

            yield return new WaitForSeconds(1);
        
            if (CrossPlatformInputManager.GetButtonDown("Jump") )
            {
                physx.AddForce(new Vector2(force * 3, 0));
            }

        }
        else
        {
            sprite.flipX = true;
            physx.AddForce(new Vector2(force * -1, 0));
        }

        yield return new WaitForSeconds(0.3f);

        // Freezing X ends the lunge 0.3 s after the push. The attack animation then stays on for
        // another 0.75 s.
        physx.constraints = RigidbodyConstraints2D.FreezePositionX;

        yield return new WaitForSeconds(0.75f);
        anim.SetBool("Attack", false);

        physx.constraints = RigidbodyConstraints2D.None;
        physx.constraints = RigidbodyConstraints2D.FreezeRotation;

    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // The door is matched by exact object name. It gets a 500-unit push along +x, and this
        // component is disabled.
        if (other.gameObject.name == "door")
        {
            other.gameObject.GetComponent<AudioSource>().PlayOneShot(doorSound);
            other.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            other.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            other.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(500f, 0));

            if (player != null)
            {
                _text.text = LocalizationManager.instance.GetLocalizedValue("lvl_boss2");
            }
            this.enabled = false;
        }
        if (other.gameObject.name == "KillZone")
        {
            // Unity's null check also treats a destroyed player as null, which gives lvl_boss3.
            // The door opens only while the player exists and the boss is left of x = -10.5.
            if (player == null)
            {
                _text.text = LocalizationManager.instance.GetLocalizedValue("lvl_boss3");
            } else 
            {
                _text.text = LocalizationManager.instance.GetLocalizedValue("lvl_boss2");
                if (transform.position.x < -10.5)
                {
                    door.Open();
                }
            }
            Destroy(gameObject);
        }

        if (other.gameObject.tag == "Player")
        {
            other.transform.Find("Check").gameObject.GetComponent<DestroyOnColl>().Kill();
            // The integer Range excludes 14, so the taunt is lvl_boss4 to lvl_boss13.
            _text.text = LocalizationManager.instance.GetLocalizedValue("lvl_boss" + UnityEngine.Random.Range(4, 14).ToString() );
        }
    }
}
