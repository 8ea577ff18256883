/*
 * Drives the main camera's LowResolution effect from the saved ResWidth and ResHeight. Start turns
 * an unset width of 0 into 1920x1080 and enables the effect for any width below 1920. Without
 * Realtime, it applies the size once and disables itself. With Realtime, Update reapplies the
 * preferences every frame, so changes from the settings slider show at once.
 */
using UnityEngine;
using MorePPEffects;

namespace MorePPEffects{
public class QualitySet : MonoBehaviour {
    public bool Realtime;
    LowResolution effect;
        // Use this for initialization
        void Start () {
        // Expects a LowResolution component on the main camera.
        effect = Camera.main.gameObject.GetComponent<LowResolution>();

        if (PlayerPrefs.GetInt("ResWidth") == 0)
        {
            PlayerPrefs.SetInt("ResWidth", 1920);
            PlayerPrefs.SetInt("ResHeight", 1080);
        }

            

            if (PlayerPrefs.GetInt("ResWidth") < 1920)
        {           
            effect.enabled = true;
                if (!Realtime)
                {
                    effect.resolutionX = PlayerPrefs.GetInt("ResWidth");
                    effect.resolutionY = PlayerPrefs.GetInt("ResHeight");
                    // Disabling this component stops Update, and the effect keeps the size just
                    // applied.
                    this.enabled = false;
                }
        }
    }

        void Update()
        {
            if (Realtime)
            {
                if (PlayerPrefs.GetInt("ResWidth") < 1920)
                {
                    effect.enabled = true;
                    effect.resolutionX = PlayerPrefs.GetInt("ResWidth");
                    effect.resolutionY = PlayerPrefs.GetInt("ResHeight");
                }
                else
                {
                    // At a width of 1920 or more, the effect is switched off.
                    effect.enabled = false;
                }

                // Resets a width of 0 to the 1920x1080 default, as Start does.
                if (PlayerPrefs.GetInt("ResWidth") == 0)
                {
                    PlayerPrefs.SetInt("ResWidth", 1920);
                    PlayerPrefs.SetInt("ResHeight", 1080);
                }
            }
        }
    }
}
