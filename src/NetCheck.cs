/*
 * Probes internet access by requesting a public web page through WWW and switches the scene
 * between an offline set and an online set of objects. Start builds lan from the active network
 * interfaces, picks the Ethernet or Wifi sprite, and starts the check coroutine with an empty
 * callback. The request is made only while button is true. Afterwards the coroutine waits two
 * seconds, sets button and shows "Check!".
 */
using UnityEngine;
using System.Net.NetworkInformation;
using System.Collections;
using System;
using UnityEngine.UI;

public class NetCheck : MonoBehaviour
{
    public GameObject forbidden, img, Wall, _text, Dino, Man;
    public Sprite Wifi, Ethernet;

    public string lan;

    public bool connection;

    public Text txt;

    bool button;
    public float waitTime = 1.0f;
    float timer;

    private static System.Action<bool> db;
    public IEnumerator checkInternetConnection(System.Action<bool> action)
    {

        if (button)
        {

            WWW www = new WWW("http://google.com");
            yield return www;
            // Any non-null error counts as offline and shows the Dino and _text objects.
            if (www.error != null)
            {
                Dino.SetActive(true);
                _text.SetActive(true);
                img.SetActive(false);
                forbidden.SetActive(false);
                Wall.SetActive(false);
                Man.SetActive(false);
                action(false);
                txt.enabled = false;
            }
            else
            {
                txt.text = "Nothing happened";
                Dino.SetActive(false);
                img.SetActive(true);
                Wall.SetActive(true);
                _text.SetActive(false);
                Man.SetActive(true);
                action(true);
            }

            // button is cleared after a request, so a call made before the two-second wait ends
            // skips the request.
            button = false;
        }
        
        yield return new WaitForSeconds(2);
        button = true;
        txt.text = "Check!";
        

    }

    public void Start()
    {
        foreach (NetworkInterface networkINface in NetworkInterface.GetAllNetworkInterfaces())
        {
            if (networkINface.OperationalStatus == OperationalStatus.Up)
            {
                // Each interface type name is appended with a leading space to the serialized lan
                // value. Contains also matches types such as GigabitEthernet.
                lan += " " + networkINface.NetworkInterfaceType.ToString();
            }
        }
        if (lan.Contains("Ethernet"))
        {
            img.GetComponent<SpriteRenderer>().sprite = Ethernet;
        }
        else
        {
            img.GetComponent<SpriteRenderer>().sprite = Wifi;
        }
        StartCoroutine(checkInternetConnection((isConnected) =>
        {

        }));

    }
}
