// The host: loads the build list's first scene, then reads typed lines that stand for the player's
// input and the engine's physics, until Application.Quit or the end of the input.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Engine.Run(Scenes.BuildList);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Do(line);
    }

    public static void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        var name = words.Length > 1 ? words[1] : "";
        var target = GameObject.Find(name);
        var other = words.Length > 2 ? GameObject.Find(words[2]) : null;
        switch (words[0])
        {
            case "frames":
                for (int i = int.Parse(name); i > 0 && !Engine.quit; i--)
                    Engine.Frame();
                break;
            case "click":
                var button = target?.GetComponent<Button>();
                var refusal = target == null ? "is not active" : button == null ? "has no Button"
                    : !button.enabled ? "has its Button disabled" : !button.interactable ? "has its Button not interactable" : null;
                if (refusal != null) Console.WriteLine($"click refused: {name} {refusal}");
                else Engine.Frame(button.onClick.Invoke);
                break;
            case "hit":
            case "enter":
            case "exit":
                if (target == null || other == null) Console.WriteLine($"{words[0]} refused: {(target == null ? name : words[2])} is not active");
                else if (words[0] == "hit") Engine.Frame(() => target.SendMessage("OnCollisionEnter", new Collision(other)));
                else Engine.Frame(() => target.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other.GetComponent<Collider>()));
                break;
            case "page":
                // As the page script does: SendMessage to the BrowserListening object.
                var listener = GameObject.Find("BrowserListening");
                if (listener == null) Console.WriteLine("page refused: no BrowserListening in this scene");
                else Engine.Frame(() => listener.SendMessage("onVisibilitychange", name));
                break;
            case "show":
                Show(name);
                break;
            default:
                Console.WriteLine($"unknown line: {line}");
                break;
        }
    }

    // The first object of that name in the scene, active or not.
    public static GameObject Find(string name) =>
        UnityEngine.Object.FindObjectsOfType<Transform>(true).Select(t => t.gameObject).FirstOrDefault(o => o.name == name);

    static void Show(string name)
    {
        var g = Find(name);
        if (g == null)
        {
            Console.WriteLine($"show: no {name}");
            return;
        }
        Console.WriteLine($"{name}: {(g.activeInHierarchy ? "active" : "inactive")} at {g.transform.position}{(g.transform.parent == null ? "" : " in " + g.transform.parent.gameObject.name)}");
        foreach (var c in g.GetComponents<Component>())
        {
            var shown = c switch
            {
                Text t => $"Text \"{t.text}\" colour {t.color}",
                TextMeshPro t => $"TextMeshPro \"{t.text}\"",
                Image i => $"Image sprite {i.sprite?.name} colour {i.color}",
                Button b => $"Button {(b.enabled ? "enabled" : "disabled")}, {(b.interactable ? "interactable" : "not interactable")}",
                Animator a => $"Animator {string.Join(" ", a.TrueBools)}",
                AudioSource s => $"AudioSource {s.clip?.name}{(s.mute ? " muted" : "")}",
                _ => null,
            };
            if (shown != null) Console.WriteLine("  " + shown);
        }
    }
}
