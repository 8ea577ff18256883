/*
 * A TV dial. ChannelTurn steps the shown number i up or down and shows the image of the channel
 * whose ChannelNumber equals i, or List[0]'s image when none does. ActiveChannel is the List index
 * the dial last landed on, and it moves one entry at a time, so List must be ordered by rising
 * ChannelNumber. DontPress on channel 41 plays a sound, starts the camera animation and loads the
 * next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Channels : MonoBehaviour
{
    [System.Serializable]
    public class ChannelsList
    {
        public GameObject ChannelImg;
        public int ChannelNumber;
    }
    public ChannelsList[] List;
    public Text txt;
    public int ActiveChannel = 1;
    public int i = 1;
    public AudioClip ActiveSound;

    private AudioSource music;
    private AudioSource source;
    private Animator anim;
    void Start()
    {
        anim = Camera.main.gameObject.GetComponent<Animator>();
        anim.enabled = false;
        source = GetComponent<AudioSource>();
        music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
        List[ActiveChannel].ChannelImg.gameObject.SetActive(true);
    }
    public void ChannelTurn(bool next)
    {
        if (next)
        {
            // i stops at the last channel's number, so 99 is reachable only if that number is at
            // least 99.
            if (i != List[List.Length - 1].ChannelNumber)
            {
                i++;
            }
            if (i == List[ActiveChannel].ChannelNumber)
            {
                List[ActiveChannel].ChannelImg.SetActive(true);
                List[0].ChannelImg.gameObject.SetActive(false);
            }
            else if (ActiveChannel + 1 < List.Length && i == List[ActiveChannel + 1].ChannelNumber)
            {
                List[ActiveChannel].ChannelImg.SetActive(false);
                List[0].ChannelImg.SetActive(false);
                ActiveChannel++;
                List[ActiveChannel].ChannelImg.SetActive(true);
            }
            else
            {
                List[ActiveChannel].ChannelImg.SetActive(false);
                List[0].ChannelImg.SetActive(true);
            }
        }
        else if (!next && List[ActiveChannel].ChannelNumber != 0)
        {
            // Turning down stops once the active channel's number is 0. Example: with numbers 0,
            // 1, 5, ActiveChannel 2 and i 5, turning down through 4 to 2 shows List[0], and
            // reaching 1 makes entry 1 active.
            i--;
            if (i == List[ActiveChannel - 1].ChannelNumber)
            {
                List[0].ChannelImg.SetActive(false);
                List[ActiveChannel].ChannelImg.SetActive(false);
                ActiveChannel--;
                List[ActiveChannel].ChannelImg.SetActive(true);
            }
            else
            {
                List[ActiveChannel].ChannelImg.SetActive(false);
                List[0].ChannelImg.SetActive(true);
            }
            if (i == List[ActiveChannel].ChannelNumber)
            {
                List[ActiveChannel].ChannelImg.SetActive(true);
                List[0].ChannelImg.SetActive(false);
            }
        }
        if (i == 99)
        {
            SteamAchievemnt.TriggerAchievement("ACH_TV_CHANNELS");
        }
        txt.text = i.ToString();
    }

    public void DontPress() {
        StartCoroutine(Activate());
    }
    /// <summary>
    /// Start disables the camera Animator, so its animation plays only from here. The music is
    /// unmuted before the scene changes.
    /// </summary>
    private IEnumerator Activate()
    {
        if(i == 41)
        {
            source.PlayOneShot(ActiveSound, 1f);
            anim.enabled = true;
            yield return new WaitForSeconds(2);
            music.mute = false;
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }
}
