// Stand-in for the player at the Unity player (not the game's code): reads typed commands, one a line,
// turns each into the mouse, keys and frames it means, and prints the scene on `show`.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Drives the loaded scene from standard input: Main registers the builders, loads a scene and
/// passes each line to Run until input ends. Run finds the named active object and turns the
/// command into Engine.Frame calls carrying a collider, a mouse press or a key, or into direct
/// calls on Button, EventTrigger and TMP_Dropdown; Show prints the active hierarchy depth-first.
/// </summary>
public static class Host
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        // Register must run first, since Load looks the name up among the registered builders;
        // with no argument the home scene loads.
        Engine.Load(args.Length > 0 ? args[0] : "HomePage");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>Runs one command; each runs at least one frame.</summary>
    public static void Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Find sees only active objects; for wait and key the second word is a number or a key
        // name, so no warning is printed for them.
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        if (words.Length > 1 && target == null && words[0] != "wait" && words[0] != "key")
        {
            Console.WriteLine("No active object " + words[1]);
        }
        switch (words.FirstOrDefault())
        {
            case "click":
                // The collider and the mouse press go into the same frame so the game's raycast
                // sees the click; the button's listeners run after that frame, and the return
                // skips the closing frame.
                Engine.Frame(target?.GetComponent<Collider>(), true);
                Button button = target?.GetComponent<Button>();
                if (button != null && button.interactable && target.activeInHierarchy) button.onClick.Invoke();
                return;
            case "hover":
            case "leave":
                EventTriggerType eventID = words[0] == "hover" ? EventTriggerType.PointerEnter : EventTriggerType.PointerExit;
                foreach (EventTrigger.Entry entry in target?.GetComponent<EventTrigger>()?.triggers.ToList() ?? new())
                {
                    if (entry.eventID == eventID) entry.callback.Invoke(new BaseEventData());
                }
                break;
            case "select":
                TMP_Dropdown dropdown = target?.GetComponent<TMP_Dropdown>();
                if (dropdown != null) dropdown.value = int.Parse(words[2]);
                break;
            case "key":
                Engine.Frame(key: words.ElementAtOrDefault(1) == "escape" ? KeyCode.Escape : KeyCode.None);
                return;
            case "wait":
                // The loop runs N-1 frames and the closing frame makes N: wait 3 runs 2 here plus
                // 1, while a bare wait or wait 0 runs just one.
                for (int i = 1; i < int.Parse(words.ElementAtOrDefault(1) ?? "1"); i++) Engine.Frame();
                break;
            case "show":
                // The frame comes first so that a pending scene load and new Start calls show in
                // the print.
                Engine.Frame();
                Console.WriteLine("Scene " + Engine.scene);
                foreach (Transform root in Engine.roots) Show(root, "");
                return;
            default:
                Console.WriteLine("Commands: click NAME, hover NAME, leave NAME, select NAME N, key escape, wait N, show");
                break;
        }
        Engine.Frame();
    }

    /// <summary>One line for each active object: its texts, sprite, button state, material and place.</summary>
    static void Show(Transform transform, string indent)
    {
        if (!transform.gameObject.activeSelf) return;
        string line = indent + transform.gameObject.name;
        foreach (Component component in transform.gameObject.GetComponents<Component>())
        {
            // Parts follow the order the components were added in, so an enabled button whose
            // image has no sprite and full fill adds only " [button]".
            line += component switch
            {
                TextMeshProUGUI text => " \"" + text.text.Replace("\n", " | ") + "\"",
                Image image => (image.sprite != null ? " sprite=" + image.sprite.name : "") + (image.fillAmount < 1 ? " fill=" + image.fillAmount : ""),
                Button button => button.interactable ? " [button]" : " [button, disabled]",
                Renderer renderer => " material=" + (renderer.material?.name ?? "none"),
                TMP_Dropdown dropdown => " options=[" + string.Join("; ", dropdown.options) + "] value=" + dropdown.value,
                _ => ""
            };
        }
        if (transform is not RectTransform) line += " at " + transform.position;
        if (transform.eulerAngles.z != 0) line += " turned " + transform.eulerAngles.z;
        Console.WriteLine(line);
        for (int i = 0; i < transform.childCount; i++) Show(transform.GetChild(i), indent + "  ");
    }
}
