// Stand-in for Unity's Standard Assets as the game's scripts use them (not Unity's code): the 2D
// platformer character and its user control, the cross-platform input, the first-person
// controller's mouse look, and the image effects as plain components.
using UnityEngine;

namespace UnityStandardAssets._2D
{
    public class PlatformerCharacter2D : MonoBehaviour
    {
        public float m_MaxSpeed = 10f, m_JumpForce = 400f;
        public bool m_Grounded = true;
        public AudioClip Jump;
        bool m_FacingRight = true;

        // Walks at move * m_MaxSpeed and, when grounded, jumps with m_JumpForce and counts the jump in
        // the "jumps" pref that Statistics shows.
        public void Move(float move, bool crouch, bool jump)
        {
            var body = GetComponent<Rigidbody2D>();
            if (body == null) return;
            body.velocity = new Vector2(move * m_MaxSpeed, body.velocity.y);
            if (move > 0 && !m_FacingRight || move < 0 && m_FacingRight) Flip();
            if (m_Grounded && jump)
            {
                m_Grounded = false;
                body.AddForce(new Vector2(0f, m_JumpForce));
                PlayerPrefs.SetInt("jumps", PlayerPrefs.GetInt("jumps") + 1);
            }
        }

        public void Flip()
        {
            m_FacingRight = !m_FacingRight;
            var scale = transform.localScale;
            scale.x *= -1;
            transform.localScale = scale;
        }
    }

    [RequireComponent(typeof(PlatformerCharacter2D))]
    public class Platformer2DUserControl : MonoBehaviour
    {
        bool m_Jump;
        void Update() { if (!m_Jump) m_Jump = CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Jump"); }
        void FixedUpdate()
        {
            GetComponent<PlatformerCharacter2D>().Move(Input.GetAxis("Horizontal"), false, m_Jump);
            m_Jump = false;
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static bool GetButtonDown(string name) { return Input.GetButtonDown(name); }
        public static bool GetButton(string name) { return Input.GetButton(name); }
        public static float GetAxis(string name) { return Input.GetAxis(name); }
    }
}

namespace UnityStandardAssets.Characters.FirstPerson
{
    [System.Serializable]
    public class MouseLook
    {
        public bool lockCursor = true;
        public void SetCursorLock(bool value)
        {
            lockCursor = value;
            Cursor.lockState = value ? CursorLockMode.Locked : CursorLockMode.None;
            Cursor.visible = !value;
        }
    }
    public class FirstPersonController : MonoBehaviour { public MouseLook m_MouseLook = new MouseLook(); }
}

namespace UnityStandardAssets.ImageEffects
{
    public class BloomOptimized : MonoBehaviour { public float threshold = 0.25f, intensity = 0.75f; }
    public class BlurOptimized : MonoBehaviour { public float blurSize = 1f; }
    public class Fisheye : MonoBehaviour { public float strengthX = 0.05f, strengthY = 0.05f; }
}
