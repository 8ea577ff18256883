/*
 * Kills the player when this trigger touches a deadly collider, and adds one to the deaths
 * preference. When ObjTag is set, any collider with that tag kills, except on HeadCollider.
 * HeadCollider also needs the other body to have positive gravity, not be kinematic, and the
 * character to be grounded. When ObjTag is empty, only HeadCollider reacts. Kill either destroys
 * the parent and spawns particles, or, with Electricity, freezes the player, plays a random death
 * sound and reloads the first loaded scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

namespace UnityStandardAssets._2D
{	
	public class PlayerDeath : MonoBehaviour 
	{
        public GameObject Particles;
        public GameObject Player;
        public string ObjTag;
        public bool Electricity;
        public AudioClip[] DeathSounds;
		// Use this for initialization
		void Start () 
	    {				
            // Falls back to the object tagged Player. Only the Electricity branch of Kill uses it.
            if (Player == null)
            {
                Player = GameObject.FindGameObjectWithTag("Player");
            }           
	    }

        void OnTriggerStay2D(Collider2D col)
        {
            // On HeadCollider the tag check alone isn't enough: the touching body must be able to
            // fall onto the head while the character is on the ground.
            if (ObjTag !=  string.Empty)
            {
                   if (name == "HeadCollider" && col.gameObject.tag == ObjTag && col.gameObject.GetComponent<Rigidbody2D>() != null && this.transform.parent.gameObject.GetComponent<PlatformerCharacter2D>().m_Grounded && col.gameObject.GetComponent<Rigidbody2D>().gravityScale > 0 && !col.GetComponent<Rigidbody2D>().isKinematic)
                {
                    StartCoroutine(Kill());
                }

                if (name != "HeadCollider" && col.gameObject.tag == ObjTag)
                {
                    StartCoroutine(Kill());
                }
                    
            }
            else
            {
                // With no tag, only a dynamic, non-kinematic body with positive gravity kills, and
                // only through the head.
                if (name == "HeadCollider" && col.gameObject.GetComponent<Rigidbody2D>() != null && col.gameObject.GetComponent<Rigidbody2D>().gravityScale > 0 && !col.GetComponent<Rigidbody2D>().isKinematic && col.GetComponent<Rigidbody2D>().bodyType != RigidbodyType2D.Static && transform.parent.gameObject.GetComponent<PlatformerCharacter2D>().m_Grounded)
                {
                    StartCoroutine(Kill());
                }
            }
        }

        IEnumerator Kill()
        {
            // OnTriggerStay2D fires every physics step, so the collider is disabled first to stop
            // Kill from starting again.
            GetComponent<BoxCollider2D>().enabled = false;
            if (!Electricity)
            {
                // This object is a child of the parent and goes with it. This branch never yields,
                // so the death count below runs in the same call.
                Destroy(transform.parent.gameObject);
                Instantiate(Particles, transform.position, Quaternion.identity);
            }
            else
            {
                Player.GetComponent<PlatformerCharacter2D>().enabled = false;
                Player.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
                Player.GetComponent<Animator>().SetBool("Ground", true);
                Player.GetComponent<Animator>().SetBool("Electro", true);
                // Picks one clip from DeathSounds and waits its full length before the reload.
                var temp = Random.Range(0, DeathSounds.Length);
                Player.GetComponent<AudioSource>().PlayOneShot(DeathSounds[temp]);
                yield return new WaitForSeconds(DeathSounds[temp].length);
                SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
            }
            // This runs in both branches, because LoadScene does not stop the coroutine mid-step.
            PlayerPrefs.SetInt("deaths", PlayerPrefs.GetInt("deaths") + 1);
            
        }
    }
}
