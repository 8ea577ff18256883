/*
 * Holds the block inventory for the crafting level. Add counts a dug block, shows the icon on the
 * first one and triggers an achievement at six. Set spends one block and hides the icon and count
 * at zero. Both play a sound at a slightly random pitch.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainCraft : MonoBehaviour
{
    public Text _text;
    public Image Icon;
    public AudioClip PickSound;
    public AudioClip DigSound;
    public AudioClip[] SetSound;
    public bool digging;
    public int blocks;
    public AudioSource source;

    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    public void Add()
    {
        if (blocks == 0)
            Icon.enabled = true;
        blocks++;
        // Only an exact count of six triggers the achievement, so it fires again each time the
        // count climbs back to six.
        if (blocks == 6)
            SteamAchievemnt.TriggerAchievement("ACH_HATECRAFT");
        _text.text = blocks.ToString();
        source.pitch = Random.Range(0.9f, 1.1f);
        source.PlayOneShot(PickSound, 1f);
        source.pitch = 1f;
    }

    public void Set()
    {
        blocks--;
        source.pitch = Random.Range(0.9f, 1.1f);
        source.PlayOneShot(SetSound[Random.Range(0, SetSound.Length)], 1f);
        source.pitch = 1f;
        if (blocks == 0)
        {
            Icon.enabled = false;
            _text.text = string.Empty;
        }
        else
        {
            _text.text = blocks.ToString();
        }
    }
}
