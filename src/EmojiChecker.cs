/*
 * Tracks three emoji slots as a digit string. The door opens the first time the string equals key,
 * and a match with achKey triggers an achievement.
 */
using UnityEngine;

public class EmojiChecker : MonoBehaviour
{
    public string key;
    public string achKey;
    private string current;
    private bool _enabled = true;
	public GameObject[] keys;
    public Door door;

	void Start()
    {
        current = "000";
    }

    public void Check(int f)
    {
        char[] _current = current.ToCharArray();
        // Only slot f changes; the other slots keep their last digit, and every slot starts at
        // '0'.
        _current[f] = System.Convert.ToChar(keys[f].GetComponent<EmojiClick>().key.ToString());
        current = new string(_current);


        if (current == key && _enabled)
        {
            door.GetComponent<Door>().Open();
            _enabled = false;
        }
        if (current == achKey)
            SteamAchievemnt.TriggerAchievement("ACH_EMOJI");
    }
}
