/*
 * Controls a tip panel that pauses the level. The tip button shows at once when saved lvl is high
 * enough; otherwise Update's timer reveals it after secondsToTip, which drops to zero for levels
 * listed in the tip_num slots. UseProcedure toggles the panel: while it is open, time and the
 * limiter's sound are paused, Pause, Restart and the cursor are hidden, and only the UI layer
 * renders. UIManager's static flags gate both the click and the T key.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;

public class TipButton : MonoBehaviour {

    public GameObject TipPanel;
    public AudioClip[] TipSounds;
    public float secondsToTip = 180f;

    private bool opened, HideLayer;
    /// <summary>
    /// Static, so it is shared by every TipButton and keeps counting across scene loads.
    /// </summary>
    public static float tipTimer = 0;

    public bool HideCursor;
    private Camera Cam;
    public GameObject FakeCursor;
    private GameObject Player, _button;
    private SetSoundOnLevel limiter;
    private bool _active;

	GameObject[] Stuff = new GameObject[2];

    // Use this for initialization
    void Start () {
        Stuff[0] = GameObject.Find("Pause");
        Stuff[1] = GameObject.Find("Restart");
        _button = transform.Find("TipButton").gameObject;
        Cam = Camera.main;
        HideLayer = !Cam.orthographic; //False if Orthographic
        Player = GameObject.FindGameObjectWithTag("Player");

        // For example, build index 5 needs a saved lvl of at least 4 to show the button
        // immediately.
        if (PlayerPrefs.GetInt("lvl") >= SceneManager.GetActiveScene().buildIndex - 1) {
            _button.SetActive(true);
            _active = true;
        }
        else {
            _button.SetActive(false);
            _active = false;
        }
        limiter = FindObjectOfType<SetSoundOnLevel>();

        // The fake cursor comes from a CursorFollow, else from a CursorCraft; with neither and an
        // orthographic camera there is nothing to hide, so HideCursor is turned off.
        CursorFollow follow = FindObjectOfType<CursorFollow>();
        FakeCursor = follow != null ? follow.gameObject : null;
        if (FakeCursor == null) {
            CursorCraft craft = FindObjectOfType<CursorCraft>();
            FakeCursor = craft != null ? craft.gameObject : null;
        }
        if (FakeCursor == null && HideLayer == false) {
            HideCursor = false;
        }

        bool value = false;
        int Index = SceneManager.GetActiveScene().buildIndex - 2;

        // The slots tip_num_1 to tip_num_5 hold level indices (build index minus 2); a match sets
        // the threshold to zero, so the button appears on the first Update in which tipTimer is
        // above zero.
        for (int i = 1; i < 6; i++) {
            Debug.Log(i);
            if (PlayerPrefs.GetInt("tip_num_" + i) == Index) {
                value = true;
                break;
            }
        }
        if (value)
            secondsToTip = 0;

    }

    public void UseProcedure() {

        //Animate the tip appearance, for tips that are on this level
        if (PlayerPrefsX.GetBool("TipsUsed")) {
            int LVL = SceneManager.GetActiveScene().buildIndex - 2;
            bool animate = false;

            for (int i = 1; i < 6; i++) {
                if ((LVL == PlayerPrefs.GetInt("tip_num_" + i)) && (PlayerPrefsX.GetBool("tip_used_" + i) == false)) {
                    animate = true;
                    PlayerPrefsX.SetBool("tip_used_" + i, true);
                    break;
                }
            }
            if (animate) {
                _button.GetComponent<Button>().enabled = false;
                _button.AddComponent<Rigidbody2D>();
                _button.SetActive(true);
                _button.AddComponent<AudioSource>().PlayOneShot(TipSounds[UnityEngine.Random.Range(0, TipSounds.Length)]);
            }
        }

        //Call the opposite of whether menu was open
        if (opened) {

            if (FakeCursor != null)
                FakeCursor.SetActive(true);
            limiter.UnPause();
            _button.SetActive(true);
            TipPanel.SetActive(false);
            opened = false;

			if (Stuff != null) {
                Stuff[0].SetActive(true);
				Stuff[1].SetActive(true);
            }

            // A perspective camera is handled through the first-person controller's mouse look,
            // which regains the cursor lock; an orthographic one uses the fake cursor instead.
            if (HideCursor) {
                if (HideLayer) {
                    Player.GetComponent<FirstPersonController>().m_MouseLook.lockCursor = true;
                    Player.GetComponent<FirstPersonController>().m_MouseLook.SetCursorLock(true);
                }
                else {
                    FakeCursor.SetActive(true);
                }
            }
            Cam.cullingMask = ~0; //Show all Layers

            Time.timeScale = 1;
        }
        else {

            if (FakeCursor != null)
                FakeCursor.SetActive(false);
            limiter.Pause();
            _button.SetActive(false);
            TipPanel.SetActive(true);
            opened = true;

            if (Stuff != null) {
                Stuff[0].SetActive(false);
                Stuff[1].SetActive(false);
            }

            if (HideCursor) {
                if (HideLayer) {
                    Player.GetComponent<FirstPersonController>().m_MouseLook.lockCursor = false;
                    Player.GetComponent<FirstPersonController>().m_MouseLook.SetCursorLock(false);
                }
                else {
                    FakeCursor.SetActive(false);
                }
            }
            // ANDing with the UI bit keeps that layer only if it was already in the mask; with UI
            // at layer 5 the mask becomes 32 or 0.
            Cam.cullingMask &= 1 << LayerMask.NameToLayer("UI"); //Show only UI Layer

            // Physics and scaled time stay frozen until the close path sets timeScale back to 1.
            Time.timeScale = 0;

        }

    }

    //Called Upon Tip Button being clicked
    public void Use () {

        if (UIManager.UIInterfaceEnabled) {
            UseProcedure();
        }
    }

	// Update is called once per frame
	void Update () {

        if (_active == false) {
            tipTimer += Time.deltaTime;
            print(tipTimer);
            if (tipTimer > secondsToTip) {
                _button.SetActive(true);
                _active = true;
            }
        }

        // Escape only closes an open panel, while T toggles it when keyboard UI is on and the
        // button is active; both go through Use, which also needs interface UI enabled.
        if ((Input.GetKeyDown(KeyCode.Escape) && opened) || (Input.GetKeyDown(KeyCode.T) && UIManager.UIKeyboardEnabled && _active)) {
            Use();
        }
    }
}

/// <summary>
/// Program-wide switches: UIEnabled sets both flags at once and reads true only when both are on.
/// </summary>
public class UIManager {
    public static bool UIKeyboardEnabled = true, UIInterfaceEnabled = true;

    public static bool UIEnabled {

        set {
            UIInterfaceEnabled = value;
            UIKeyboardEnabled = value;
        }

        get {
            return UIKeyboardEnabled && UIInterfaceEnabled;
        }
    }
}
