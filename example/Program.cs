using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Does Unity's part: builds the main menu, then takes a player's actions from standard input, one
// a line (click Type.Method, key Name, wait Seconds, show), each followed by frames of 0.02 s.
// It ends when a script calls Application.Quit, or at the end of the input.
Engine.SceneLoader = Scenes.Load;
Scenes.Load(Scenes.MenuLevel);
Frame();
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2);
    string argument = words.Length > 1 ? words[1].Trim() : "";
    try
    {
        switch (words[0])
        {
            case "click": Click(argument); Frame(); break;
            case "key": Engine.Press(Enum.Parse<KeyCode>(argument)); Frame(); break;
            case "wait":
                for (int n = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / Scenes.FrameTime); n > 0 && !Engine.QuitRequested; n--) Frame();
                break;
            case "show": Show(); Frame(); break;
            case "": break;
            default: Console.WriteLine("Unknown command: " + line); break;
        }
    }
    catch (Exception e) when (e is ArgumentException || e is FormatException)
    {
        Console.WriteLine(e.Message);
    }
}

// One frame; after a scene is built, one more.
static void Frame()
{
    while (Engine.Step(Scenes.FrameTime) && !Engine.QuitRequested) { }
}

// A button's OnClick: the public method, without arguments, on the active component of that type.
static void Click(string target)
{
    int dot = target.LastIndexOf('.');
    string type = target.Substring(0, Math.Max(dot, 0)), method = target.Substring(dot + 1);
    MonoBehaviour script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == type && b.enabled);
    MethodInfo handler = script?.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
    if (handler == null) throw new ArgumentException("No active " + target);
    handler.Invoke(script, null);
}

// The screen: each active object by name, with its Text's text where it has one.
static void Show()
{
    Console.WriteLine("-- screen --");
    foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
    {
        Text text = o.GetComponent<Text>();
        Console.WriteLine(text == null ? o.name : o.name + ": " + text.text?.Replace("\n", " / "));
    }
}
