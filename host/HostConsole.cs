using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// The console as the screen: every visible label whose text changed is printed once per frame
/// (a message of the notice board as "notice"), so is every visible bar whose fill changed (in percent), so is the window, dialog and modal in front when it
/// changes (and a line when the config tables have loaded), and lines typed on the input act on the
/// scene:
///   click NAME        taps the visible object NAME, or the button showing the text NAME
///   type NAME TEXT    types TEXT into the visible input field NAME
///   quit              quits the game
/// and the battle keys (BattleKeys).
/// </summary>
public class HostConsole : MonoBehaviour
{
    readonly Dictionary<UILabel, string> shown = new Dictionary<UILabel, string>();
    readonly Dictionary<UISlider, int> filled = new Dictionary<UISlider, int>();
    CsRoleMgr roles;
    Component window, dialog, modal;
    static readonly Queue<string> commands = new Queue<string>();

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
        if (BattleKeys.Execute(words))
            return;
        Debug.Log("usage: click NAME | type NAME TEXT | quit  (NAME: a visible object) | battle keys: move, turn, fire, aim, jump, reload, throw");
    }

    // the nearest object taking clicks around a visible label with this text
    static GameObject ShowingText(string text)
    {
        foreach (var label in FindObjectsOfType<UILabel>())
        {
            if (label.text != text) continue;
            for (var t = label.transform; t != null; t = t.parent)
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
        foreach (var bar in FindObjectsOfType<UISlider>())
        {
            int fill = Mathf.RoundToInt(bar.sliderValue * 100f), was;
            if (!filled.TryGetValue(bar, out was) || was != fill)
                Debug.Log("[screen] " + bar.name + ": " + (filled[bar] = fill) + "%");
        }
    }
}
