/*
 * Turns pages of level buttons, ten levels per page over pages 0 to 9, renumbering each button and
 * having it recompute its lock state. In normal mode, Start hides the previous-page arrow. In
 * secret mode, it gives an unset secret string fifteen '0' flags, so every secret level starts
 * locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsMenu : MonoBehaviour {


    public GameObject next_button;
    public GameObject prev_button;
    public GameObject[] buttons;
    public int cur_page;
    public LevelMode mode;
    // Use this for initialization
    void Start () {
        switch (mode)
        {
            case LevelMode.NORMAL:
                prev_button.SetActive(false);
                cur_page = 0;
                break;
            case LevelMode.SECRET:
                if (string.IsNullOrEmpty(PlayerPrefs.GetString("secret")))
                {
                    PlayerPrefs.SetString("secret", "000000000000000");
                }
                break;
        }
    }
	
	public void ChangePage (bool next) {

        // The page stays within 0 to 9, and the matching arrow hides at either end.
        if (next && cur_page != 9)
        {
            cur_page += 1;
        }
        if (!next && cur_page != 0)
        {
            cur_page -= 1;
        }
        if (cur_page == 9)
        {
            next_button.SetActive(false);
        }
        else
        {
            next_button.SetActive(true);
        }
        if (cur_page == 0)
        {
            prev_button.SetActive(false);
        }
        else
        {
            prev_button.SetActive(true);
        }

        for (int i = 0; i < buttons.Length; i++)
        {
            // The level number is i + 1 + page * 10, so button 0 on page 2 is level 21.
            int temp = i + 1 + cur_page * 10;

            buttons[i].GetComponent<LevelButton>().LevelValue = temp;
            buttons[i].GetComponent<LevelButton>().Change();
            // The number is also shown on the button's label when it has a Text child.
            if (buttons[i].GetComponentInChildren<Text>() != null)
            {
                buttons[i].GetComponentInChildren<Text>().text = temp.ToString();
            }
        }
	}
}
