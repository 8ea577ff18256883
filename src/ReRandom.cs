/*
 * Runs an eight-digit puzzle. Start draws eight target digits from 1 to 9. Each Generate redraws
 * every cell with a digit that differs from that cell's previous one, except cell cur_pos, which
 * shows the current target. When the RandClick at index cur matches, the next target moves to a
 * new cell. After the eighth, the door opens and the component removes itself.
 */
using UnityEngine.UI;
using UnityEngine;

public class ReRandom : MonoBehaviour {
    public RandButton button;
    public Door door;
    public int[] prev_nums = new int[16];
    public int cur;
    public int cur_pos;
    public GameObject[] grids;
    public RandClick[] clicks;
    public int[] corrects;
    public int[] nums;
    public AudioClip[] ClickSounds;
    private AudioSource source;
    // Use this for initialization
    void Start () {
        source = GetComponent<AudioSource>();
        for(int i = 0; i < nums.Length; i++)
        {
            if(i < 8)
            {
                corrects[i] = Random.Range(1, 10);
            }
            prev_nums[i] = Random.Range(0, 10);
        }
        // Random.Range(0, 15) yields 0 to 14.
        cur_pos = Random.Range(0, 15);
        Generate();
    }

    public void Generate()
    {
        source.PlayOneShot(ClickSounds[Random.Range(0,ClickSounds.Length)]);
        for (int i = 0; i < nums.Length; i++)
        {
            prev_nums[i] = nums[i];
            int crap = Random.Range(0, 10);
            // The draw repeats until it differs from the old value; an old 7 forces one of the
            // other nine digits.
            while(crap == prev_nums[i])
            {
                crap = Random.Range(0, 10);
            }
            nums[i] = crap;
            if (i != cur_pos)
            {
                grids[i].GetComponent<Text>().text = crap.ToString();
            }
            else
            {
                // The target replaces the random digit only on screen; nums keeps the random draw.
                grids[cur_pos].GetComponent<Text>().text = corrects[cur].ToString();
            }
        }
    }

    public void Check()
    {
        if(clicks[cur].x == corrects[cur])
        {
            cur++;
            // The new target cell appears on screen only at the next Generate.
            cur_pos = Random.Range(0, 15);
            // cur reaches 8 after the eighth correct digit, since corrects[0..7] are the targets.
            if (cur == 8)//yay
            {
                door.Open();
                // Forcing the button up resets its sprite before it is disabled.
                button.OnMouseUp();
                button.enabled = false;
                Destroy(GetComponent<ReRandom>());
            }
        }
    }
}
