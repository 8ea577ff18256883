/*
 * A level-select button that decides whether its level is unlocked, which name and icon to show on
 * hover, and which scene to load on click. LevelsMenu sets LevelValue and calls Change when pages
 * turn. Change works out the unlock state, the names and the icon. Load stores the target build
 * index under loadlvl and opens the Loader scene. Normal levels unlock by the lvl preference,
 * extra levels by lvl against LevelValue + 100, and secret levels by a '1' in the secret string.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


    public class LevelButton : MonoBehaviour {

    public Text txt;
    public int LevelValue;
    Loader Loader;
    public SpriteRenderer img;
    [HideInInspector]
    public string lvlname;
    [HideInInspector]
    public string lvldataname;
    public Sprite Sprt;
    public LevelMode mode;
    bool unlocked;
    public GameObject ProgressBar;
    public GameObject ColCan;
    void Start()
    {
        // A button whose Lock child is already active loses this script. Destroy takes effect
        // after this frame, so the rest of Start still runs.
        if (transform.Find("Lock").gameObject.activeSelf)
        {
            Destroy(GetComponent<LevelButton>());
        }
        ProgressBar = GameObject.Find("Loading Canvas");
        ColCan = GameObject.Find("Color Canvas");
        mode = GetComponentInParent<LevelsMenu>().mode;
        Change();
    }
    public void Change()
    {
        int i;

        // i offsets LevelValue into the scene list: extra levels start 100 after normal ones, and
        // secret levels start 110 after.
        switch (mode)
        {
            case LevelMode.NORMAL:
                i = 0;
                break;
            case LevelMode.EXTRA:
                i = 100;
                break;
            case LevelMode.SECRET:
                i = 110;
                break;
            default:
                i = 0;
                break;
        }

        Sprt = Resources.Load<Sprite>("LevelIcons/"+lvldataname);

        if (Sprt == null)
        {
            Sprt = Resources.Load<Sprite>("LevelIcons/Unknown");
        }

            switch (mode)
        {
            case LevelMode.NORMAL:
                // Normal level n is open once lvl reaches n, so lvl 5 unlocks levels 1 to 5.
                if (PlayerPrefs.GetInt("lvl") < LevelValue)
                {
                    unlocked = false;
                    transform.Find("Lock").gameObject.SetActive(true);
                    transform.Find("Text").gameObject.SetActive(false);
                }
                else
                {
                    unlocked = true;
                    transform.Find("Lock").gameObject.SetActive(false);
                    transform.Find("Text").gameObject.SetActive(true);
                }
                break;

            case LevelMode.EXTRA:
                // Extra level n needs lvl of at least n + 100, so extra level 3 needs 103.
                if (PlayerPrefs.GetInt("lvl") < LevelValue + 100)
                {
                    unlocked = false;
                    transform.Find("Lock").gameObject.SetActive(true);
                    transform.Find("Text").gameObject.SetActive(false);
                }
                else
                {
                    unlocked = true;
                    transform.Find("Lock").gameObject.SetActive(false);
                    transform.Find("Text").gameObject.SetActive(true);
                }
                break;

            case LevelMode.SECRET:
                var temp = PlayerPrefs.GetString("secret");
                // Character LevelValue - 1 of the secret string is this level's flag, so secret
                // level 1 reads the first character; a level past its end stays locked.
                if (LevelValue <= temp.Length && temp.Substring(LevelValue - 1, 1) == "1")
                {
                    unlocked = true;
                    transform.Find("Lock").gameObject.SetActive(false);
                    transform.Find("Text").gameObject.SetActive(true);
                }
                else
                {
                    unlocked = false;
                    transform.Find("Lock").gameObject.SetActive(true);
                    transform.Find("Text").gameObject.SetActive(false);
                }
                break;
        }
        if (unlocked)
        {
            // The scene build index is LevelValue + i + 2. For example, extra level 3 reads index
            // 105, the same index Load stores for it.
            LevelName(LevelValue + i, out lvlname, out lvldataname);
        }
        else
        {
            // Locked buttons show a localized locked label and the Unknown icon.
            lvlname = LocalizationManager.instance.GetLocalizedValue("locked_text");
            lvldataname = "Unknown";
        }
        // Falls back to the Unknown icon when no sprite matches the scene name.
        Sprt = Resources.Load<Sprite>("LevelIcons/" + lvldataname);

        if (Sprt == null)
        {
            Sprt = Resources.Load<Sprite>("LevelIcons/Unknown");
        }
    }
	/// <summary>
	/// Hover shows this level's name and icon in the shared text and image. Leaving resets the text
	/// to the choose prompt and clears the image.
	/// </summary>
	void OnMouseEnter ()
    {
        txt.text = lvlname;
        img.sprite = Sprt;
    }
    void OnMouseExit()
    {
        txt.text = LocalizationManager.instance.GetLocalizedValue("choose_text");
        img.sprite = null;
    }
    public void Load()
    {
        // Clicks on locked levels do nothing.
        if (unlocked)
        {
            switch (mode)
            {
                case LevelMode.NORMAL:
                    PlayerPrefs.SetInt("loadlvl",LevelValue + 2);
                    break;
                case LevelMode.EXTRA:
                    PlayerPrefs.SetInt("loadlvl", LevelValue + 102);
                    break;
                case LevelMode.SECRET:
                    PlayerPrefs.SetInt("loadlvl", LevelValue + 112);
                    break;
            }
            // Hides the colour canvas and shows the loading bar before switching to Loader.
            ColCan.SetActive(false);
            ProgressBar.transform.Find("Bar").gameObject.SetActive(true);
            SceneManager.LoadScene("Loader");
        }
    }
        private static void LevelName (int LevelValue, out string LevelName, out string LevelDataName)
        {
            string scenePath = SceneUtility.GetScenePathByBuildIndex(LevelValue + 2);
            int slash = scenePath.LastIndexOf("/");
            string name = scenePath.Substring(slash + 1);
            int dot = name.LastIndexOf(".");
            name = name.Substring(0, dot);

        LevelDataName = name;

            // The localized name key is lvl_name_ plus the lower-cased scene file name, so Ice
            // gives lvl_name_ice.
            LevelName = LocalizationManager.instance.GetLocalizedValue("lvl_name_"+name.ToLower());
    }
}
