using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

/// <summary>
/// The console as the screen: every visible label is printed when it comes into sight and when its
/// text changes (a message of the notice board as "notice"), every visible texture or sprite by the
/// name of the image it now shows and every visible bar whose fill changed (in percent); so is the window,
/// dialog, modal and form in front when it changes (and a line when the config tables have loaded),
/// and lines typed on the input act on the scene:
///   click NAME        taps the visible object NAME, or the button showing the text or image NAME
///   type NAME TEXT    types TEXT into the visible input field NAME
///   slide NAME VALUE  moves the visible slider NAME to VALUE (0 to 1)
///   drag NAME DX DY   drags the visible object NAME by DX, DY screen pixels
///   look NAME         prints the visible object NAME's slider value, pressed state, or place
///   key KEY           taps the key KEY (a KeyCode name: escape ...) for one frame
///   quit              quits the game
/// and the battle keys (BattleKeys).
/// </summary>
public class HostConsole : MonoBehaviour
{
    readonly Dictionary<UILabel, string> shown = new Dictionary<UILabel, string>();
    readonly Dictionary<UIWidget, string> shownImages = new Dictionary<UIWidget, string>();
    readonly Dictionary<UISlider, int> filled = new Dictionary<UISlider, int>();
    CsRoleMgr roles;
    Component window, dialog, modal, form;
    static readonly Queue<string> commands = new Queue<string>();
    static bool tapped;

    public static void Open()
    {
        var go = new GameObject("HostConsole");
        DontDestroyOnLoad(go);
        go.AddComponent<HostConsole>();
        BattleKeys.Plug();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
                lock (commands) commands.Enqueue(line);
        }) { IsBackground = true }.Start();
    }

    void Update()
    {
        // a tapped key (InputState.Press) is let go the frame after it went down, and stays up a
        // frame before the next command, so each tap is one key-down
        bool released = tapped;
        tapped = false;
        while (!released && !tapped)
        {
            string line;
            lock (commands)
            {
                if (commands.Count == 0) break;
                line = commands.Dequeue();
            }
            Execute(line.Trim().Split(new[] { ' ' }, 3));
        }
    }

    static void Execute(string[] words)
    {
        string name = words.Length > 1 ? string.Join(" ", words, 1, words.Length - 1) : null;
        GameObject target = name != null ? GameObject.Find(words[1]) ?? ShowingText(name) : null;
        switch (words[0])
        {
            case "quit":
                Application.Quit();
                return;
            case "click" when target != null:
                UICamera.Click(target);
                return;
            case "type" when target != null && target.GetComponent<UIInput>() != null:
                target.GetComponent<UIInput>().text = words.Length > 2 ? words[2] : "";
                return;
            case "slide" when target != null && target.GetComponent<UISlider>() != null && words.Length > 2:
                target.GetComponent<UISlider>().sliderValue = float.Parse(words[2], CultureInfo.InvariantCulture);
                Look(target);
                return;
            case "drag" when target != null && words.Length > 2:
                string[] delta = words[2].Split(' ');
                UICamera.Drag(target, new Vector2(float.Parse(delta[0], CultureInfo.InvariantCulture), float.Parse(delta[1], CultureInfo.InvariantCulture)));
                Look(target);
                return;
            case "look" when target != null:
                Look(target);
                return;
            case "key" when name != null && Enum.TryParse(name, true, out KeyCode key):
                InputState.Press(key);
                tapped = true;
                return;
        }
        if (BattleKeys.Execute(words))
            return;
        Debug.Log("usage: click NAME | type NAME TEXT | slide NAME VALUE | drag NAME DX DY | look NAME | key KEY | quit  (NAME: a visible object) | battle keys: move, turn, fire, aim, jump, reload, throw, bomb");
    }

    // what the object shows: its slider's value, its button's state, or else where it is on its
    // parent (in the UI's units, or the world's for an object of the world) and its size
    static void Look(GameObject go)
    {
        var slider = go.GetComponent<UISlider>();
        var button = go.GetComponent<UIImageButton>();
        Vector3 at = go.transform.localPosition;
        string text = slider != null ? string.Format(CultureInfo.InvariantCulture, "value {0:0.##}", slider.sliderValue)
            : button != null ? (button.isPressed ? "pressed" : "not pressed")
            : string.Format(CultureInfo.InvariantCulture, "at ({0:0.#}, {1:0.#}, {2:0.#}), scale {3:0.##}", at.x, at.y, at.z, go.transform.localScale.x);
        Debug.Log("[screen] " + go.name + ": " + text);
    }

    // the nearest object taking clicks around a visible label with this text or texture of this image
    static GameObject ShowingText(string text)
    {
        foreach (var widget in FindObjectsOfType<UIWidget>())
        {
            var label = widget as UILabel;
            var texture = widget as UITexture;
            if (label != null ? label.text != text : texture == null || texture.mainTexture == null || texture.mainTexture.name != text)
                continue;
            for (var t = widget.transform; t != null; t = t.parent)
                if (t.GetComponent<UIEventListener>() != null) return t.gameObject;
        }
        return null;
    }

    // the window, dialog or modal in front when it changed; "none" when it closed
    static void ShowFront(string kind, Component now, ref Component shown)
    {
        if (now == null)
            now = null; // a destroyed one counts as none
        if (now == shown)
            return;
        if (now != null || shown != null)
            Debug.Log("[screen] " + kind + ": " + (now != null ? now.name : "none"));
        shown = now;
    }

    void LateUpdate()
    {
        if (roles != CsRoleMgr.instance && (roles = CsRoleMgr.instance) != null)
            Debug.Log("[host] config tables loaded (" + roles.roles.Count + " roles)");
        ShowFront("window", WindowMgr.current, ref window);
        ShowFront("dialog", DialogMgr.currentDialog, ref dialog);
        ShowFront("modal", ModalMgr.currentDialog, ref modal);
        ShowFront("form", FormMgr.Current, ref form);
        var visible = FindObjectsOfType<UILabel>();
        // a label out of sight is forgotten, so what it shows when it comes back is printed again
        foreach (var hidden in shown.Keys.Except(visible).ToList())
            shown.Remove(hidden);
        foreach (var label in visible)
        {
            string text;
            if (string.IsNullOrEmpty(label.text) || (shown.TryGetValue(label, out text) && text == label.text))
                continue;
            shown[label] = label.text;
            string name = NGUITools.FindInParents<HUDMessage>(label.gameObject) != null ? "notice" : label.name;
            Debug.Log("[screen] " + name + ": " + label.text);
        }
        foreach (var widget in FindObjectsOfType<UIWidget>())
        {
            var texture = widget as UITexture;
            var sprite = widget as UISprite;
            string image = texture != null && texture.mainTexture != null ? texture.mainTexture.name : sprite != null ? sprite.spriteName : null, was;
            if (string.IsNullOrEmpty(image) || (shownImages.TryGetValue(widget, out was) && was == image))
                continue;
            shownImages[widget] = image;
            Debug.Log("[screen] " + widget.name + ": " + image);
        }
        foreach (var bar in FindObjectsOfType<UISlider>())
        {
            int fill = Mathf.RoundToInt(bar.sliderValue * 100f), was;
            if (!filled.TryGetValue(bar, out was) || was != fill)
                Debug.Log("[screen] " + bar.name + ": " + (filled[bar] = fill) + "%");
        }
    }
}
