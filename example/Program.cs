using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the game: builds its two scenes, loads "GUI", then plays one typed
/// command a line.
/// </summary>
public static class Program {

    public static void Main() {
        Scenes.Add();
        Engine.LoadScene("GUI");
        string line;
        while ((line = Console.ReadLine()) != null) {
            Command(line);
        }
        // The engine saves PlayerPrefs on quit.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// tap NAME, move NAME X Y, wait SECONDS or show; anything else prints one line and is skipped.
    /// </summary>
    public static void Command(string line) {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length == 0 ? "" : words[0];
        try {
            if (verb == "wait" && words.Length == 2) {
                Engine.Run(Number(words[1]));
            } else if (verb == "show" && words.Length == 1) {
                Show();
            } else if ((verb == "tap" && words.Length == 2) || (verb == "move" && words.Length == 4)) {
                GameObject target = Engine.Find(words[1]);
                if (target == null) {
                    Console.WriteLine("No " + words[1] + " on the screen.");
                } else if (verb == "tap") {
                    Engine.Tap(Camera.main.WorldToScreenPoint(target.transform.position));
                } else {
                    target.transform.position = new Vector3(Number(words[2]), Number(words[3]), target.transform.position.z);
                }
            } else {
                Console.WriteLine("Unknown command: " + line);
            }
        } catch (FormatException) {
            Console.WriteLine("Not a number in: " + line);
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Show() {
        foreach (GameObject o in Engine.Active) {
            Text text = o.GetComponent<Text>();
            Console.WriteLine(o.name + " " + o.transform.position + (text == null ? "" : " \"" + text.text + "\""));
        }
    }
}
