using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// The console as the screen: every visible label whose text changed is printed once per frame
/// (a message of the notice board as "notice"), and every visible texture by the name of the image
/// it now shows; so is the window, dialog and modal in front when it changes (and a line when the
/// config tables have loaded), and lines typed on the input act on the scene:
///   click NAME        taps the visible object NAME, or the button showing the text or image NAME
///   type NAME TEXT    types TEXT into the visible input field NAME
///   quit              quits the game
/// </summary>
public class HostConsole : MonoBehaviour
{
    readonly Dictionary<UILabel, string> shown = new Dictionary<UILabel, string>();
    readonly Dictionary<UITexture, Texture> shownImages = new Dictionary<UITexture, Texture>();
    CsRoleMgr roles;
    Component window, dialog, modal;
    static readonly Queue<string> commands = new Queue<string>();

    public static void Open()
    {
        var go = new GameObject("HostConsole");
        DontDestroyOnLoad(go);
        go.AddComponent<HostConsole>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
                lock (commands) commands.Enqueue(line);
        }) { IsBackground = true }.Start();
    }

    void Update()
    {
        while (true)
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
        }
        Debug.Log("usage: click NAME | type NAME TEXT | quit  (NAME: a visible object)");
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
        foreach (var label in FindObjectsOfType<UILabel>())
        {
            string text;
            if (string.IsNullOrEmpty(label.text) || (shown.TryGetValue(label, out text) && text == label.text))
                continue;
            shown[label] = label.text;
            string name = NGUITools.FindInParents<HUDMessage>(label.gameObject) != null ? "notice" : label.name;
            Debug.Log("[screen] " + name + ": " + label.text);
        }
        foreach (var texture in FindObjectsOfType<UITexture>())
        {
            Texture image;
            if (texture.mainTexture == null || (shownImages.TryGetValue(texture, out image) && image == texture.mainTexture))
                continue;
            shownImages[texture] = texture.mainTexture;
            Debug.Log("[screen] " + texture.name + ": " + texture.mainTexture.name);
        }
    }
}
