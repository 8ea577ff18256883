/*
 * Flips gravity on each Jump press while grounded. The gravity scale swaps between 3 and -3, and
 * the object is mirrored vertically to match.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityStandardAssets._2D
{
    public class VVVVVV : MonoBehaviour
    {

        public bool m_Jump;
        PlatformerCharacter2D player;
        public Rigidbody2D physx;
        /// <summary>
        /// True means downward gravity, so the first grounded jump sets the scale to -3 and y to
        /// -1.
        /// </summary>
        bool gravity = true;
        void Start()
        {
            player = GetComponent<PlatformerCharacter2D>();
            physx = GetComponent<Rigidbody2D>();
        }
        void Update()
        {
            if (CrossPlatformInputManager.GetButtonDown("Jump") && player.m_Grounded)
            {
                if (gravity)
                {
                    physx.gravityScale = -3;
                    transform.localScale = new Vector2(1, -1);
                    gravity = false;
                }
                else
                {
                    physx.gravityScale = 3;
                    transform.localScale = new Vector2(1, 1);
                    gravity = true;
                }
            }
        }
    }
}
