using System;
using UnityEngine;

/// <summary>
/// Asks how many spins the slot machine runs in a row ("10TimesResearch"); the choice goes to
/// MultBet, whose handlers are dropped when the dialog closes.
/// </summary>
public class MultiBetDialog : Dialog
{
    /// <summary>
    /// The choices, and the spins each runs.
    /// </summary>
    public GameObject[] choices;
    public int[] times = { 10 };
    public GameObject cancel;

    public event Action<int> MultBet;

    public override void Awake()
    {
        base.Awake();
        foreach (GameObject choice in choices)
            UIEventListener.Get(choice).onClick += OnChoice;
        UIEventListener.Get(cancel).onClick += OnCancel;
    }

    void OnChoice(GameObject go)
    {
        int spins = times[Array.IndexOf(choices, go)];
        Action<int> bet = MultBet;
        Close();
        if (bet != null) bet(spins);
    }

    void OnCancel(GameObject go)
    {
        Close();
    }

    void Close()
    {
        MultBet = null;
        DialogMgr.Hide(this);
    }
}
