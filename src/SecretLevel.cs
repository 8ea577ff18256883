/*
 * Door into or out of a secret level, with the saved secret string holding one character per
 * level, set to 1 once entered. An entry door hides itself if its level is already marked;
 * entering it marks the level, saves the string, updates progress and loads levelName. An exit
 * door only loads levelName, and OnTriggerEnter repeats the entry path for 3D colliders.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class SecretLevel : MonoBehaviour
{

    public int levelNumber;
    public string levelName;
    public bool enterDoor;


    string current;

    void Start()
    {
        if (enterDoor)
        {
            current = PlayerPrefs.GetString("secret");
            char[] letters = current.ToCharArray();

            // levelNumber is 1-based, so level 3 reads index 2; the stored string needs at least
            // levelNumber characters.
            if (letters[levelNumber - 1] == '1')
            {
                gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        current = PlayerPrefs.GetString("secret");

        if (other.gameObject.tag == "Player" && enterDoor)
        {
            char[] letters = current.ToCharArray();
            letters[levelNumber - 1] = '1';

            current = new string(letters);

            PlayerPrefs.SetString("secret", current);

            string h = PlayerPrefs.GetString("secret");
            // Counts the 0s left: from 1100111111 with level 3, the new 1110111111 leaves one, so
            // every flag becomes 1; from 1101111111 none are left and the achievement call is
            // made.
            int count = h.Length - h.Replace("0", string.Empty).Length;

            if (count == 1)
            {
                PlayerPrefs.SetString("secret", "1111111111");
            }
            else if (count == 0)
            {
                SteamAchievemnt.TriggerAchievement("ACH_FIRST_SECRET");
            }
            SceneManager.LoadScene(levelName);
        }
        if (other.gameObject.tag == "Player" && !enterDoor)
        {
            SceneManager.LoadScene(levelName);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && enterDoor)
        {
            current = PlayerPrefs.GetString("secret");
            char[] letters = current.ToCharArray();
            letters[levelNumber - 1] = '1';

            current = new string(letters);

            PlayerPrefs.SetString("secret", current);
            string h = PlayerPrefs.GetString("secret");
            int count = h.Length - h.Replace("0", string.Empty).Length;

            if (count == 1)
            {
                PlayerPrefs.SetString("secret", "1111111111");
            }
            else if (count == 0)
            {
                SteamAchievemnt.TriggerAchievement("ACH_FIRST_SECRET");
            }    
            SceneManager.LoadScene(levelName);
        }
    }
}
