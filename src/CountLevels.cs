/*
 * On Start, appends the file names of the scenes at build indices 2 to 108 to txt, one per line.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CountLevels : MonoBehaviour {

    public Text txt;
    
	// Use this for initialization
	void Start () {



        for (int i = 0; i < 107; i++)
        {
                txt.text = txt.text + LevelName(i)+"\n";
            
        }
	}
    private static string LevelName(int LevelValue)
    {
        // The name is cut between the last slash and the last dot, so a path like
        // Assets/Scenes/Ice.unity gives Ice.
        string scenePath = SceneUtility.GetScenePathByBuildIndex(LevelValue + 2);
        int slash = scenePath.LastIndexOf("/");
        string name = scenePath.Substring(slash + 1);
        int dot = name.LastIndexOf(".");
        return (name.Substring(0, dot));
    }
}
