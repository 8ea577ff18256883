// The start (the host's part, not Unity's player): lays out the first scene, PreLoad, as the scene
// has it, runs frames until StartupManager has loaded Menu and prints what happened. The prefs
// stay in their file (PlayerPrefs.path, or the file given as the first argument), so a second start
// takes StartupManager's saved-colours branch.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Start
{
    static int Main(string[] args)
    {
        if (args.Length > 0) PlayerPrefs.path = args[0];
        bool firstRun = !PlayerPrefs.HasKey("lvl");
        var material = new Material(Shader.Find("Custom/Colors")) { name = "Main" };

        Host.Open("PreLoad");
        Host.Build(() =>
        {
            new GameObject("LocalizationManager", typeof(LocalizationManager));
            new GameObject("MusicManager", typeof(AudioSource), typeof(MusicManager));
            new GameObject("StartupManager").AddComponent<StartupManager>().target = material;
        });
        bool menu = Host.Until(() => SceneManager.GetActiveScene().name == "Menu", 100);

        string language = PlayerPrefs.GetString("Language");
        Console.WriteLine("Language: " + (language == "" ? "English" : language) + ", level_text = \"" + LocalizationManager.instance.GetLocalizedValue("level_text") + "\"");
        Console.WriteLine(firstRun ? "First run, prefs set:" : "Saved prefs, colours loaded:");
        foreach (var key in new[] { "lvl", "jumps", "reloads", "deaths" }) Console.WriteLine("  " + key + " = " + PlayerPrefs.GetInt(key));
        Console.WriteLine("  secret = " + PlayerPrefs.GetString("secret") + ", volume = " + PlayerPrefs.GetFloat("volume") + ", sound = " + PlayerPrefs.GetFloat("sound"));
        Console.WriteLine("  material _NewColor = " + material.GetColor("_NewColor") + ", _NewColor2 = " + material.GetColor("_NewColor2"));
        Console.WriteLine("Scene now: " + SceneManager.GetActiveScene().name + " after " + Time.frameCount + " frames; kept: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Select(m => m.name)));
        foreach (var e in Debug.exceptions) Console.WriteLine("Error: " + e.Message);
        return menu && Debug.exceptions.Count == 0 ? 0 : 1;
    }
}
