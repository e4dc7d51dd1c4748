using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A roulette wheel: its light runs round the cells, slowly while idle; a spin speeds it up and
/// slows it down onto the won cell, then tells Completed the prize (GemLottery id).
/// </summary>
public class RouletteMachine : MonoBehaviour
{
    /// <summary>
    /// The effects DestroyEffect takes away: the light, and the win effect on the won cell.
    /// </summary>
    public const uint EffectLight = 2;
    public const uint EffectWin = 4;

    /// <summary>
    /// Full laps a spin runs before it slows down onto its cell; a spin following another runs one.
    /// </summary>
    const int Laps = 3;

    public RouletteCell[] cells;
    public GameObject winEffect;

    /// <summary>
    /// The cells hold the prizes the server gave (Fill), not the table's.
    /// </summary>
    protected bool occupy;
    protected bool running;
    protected int cellIndex;

    public event Action<int> Completed;

    /// <summary>
    /// Cells tried for a free one before giving up; and the step times of the light: at the start
    /// and end of a spin, at full speed, and while idle.
    /// </summary>
    protected virtual int CellPass
    {
        get { return cells.Length; }
    }

    protected virtual float MaxGap
    {
        get { return 0.3f; }
    }

    protected virtual float MinGap
    {
        get { return 0.04f; }
    }

    protected virtual float IdleGap
    {
        get { return 0.8f; }
    }

    protected virtual void Awake()
    {
        NGUITools.SetActive(winEffect, false);
    }

    public void OnEnable()
    {
        running = false;
        StartCoroutine(Idle());
    }

    /// <summary>
    /// Puts the prizes in the cells; posids are the positions already won.
    /// </summary>
    public virtual void Fill(List<int> ids, List<int> posids)
    {
        for (int i = 0; i < ids.Count && i < cells.Length; i++)
            cells[i].Fill(ids[i], posids.Contains(i));
    }

    /// <summary>
    /// Spins onto the cell at pos, or (pos -1) onto the first cell holding the prize.
    /// </summary>
    public void Startup(int lotteryid, int pos, bool successive)
    {
        int target = pos >= 0 ? pos : Array.FindIndex(cells, c => c.LotteryId == lotteryid && !c.Flag);
        if (target < 0)
            target = 0;
        StopAllCoroutines();
        StartCoroutine(Spin(lotteryid, target, successive ? 1 : Laps));
    }

    public void DestroyEffect(uint effects)
    {
        if ((effects & EffectWin) != 0)
            NGUITools.SetActive(winEffect, false);
        if ((effects & EffectLight) != 0)
            cells[cellIndex].SetLight(false);
    }

    protected virtual RouletteCell NextCell()
    {
        cellIndex = (cellIndex + 1) % cells.Length;
        return cells[cellIndex];
    }

    IEnumerator Idle()
    {
        while (!running)
        {
            Step();
            yield return new WaitForSeconds(IdleGap);
        }
    }

    void Step()
    {
        cells[cellIndex].SetLight(false);
        NextCell().SetLight(true);
    }

    /// <summary>
    /// The light runs the laps and then on to the target, fastest in the middle of the run.
    /// </summary>
    IEnumerator Spin(int lotteryid, int target, int laps)
    {
        running = true;
        NGUITools.SetActive(winEffect, false);
        int minSteps = laps * cells.Length;
        for (int i = 1; i <= minSteps + cells.Length * 2 && (i <= minSteps || cellIndex != target); i++)
        {
            Step();
            AudioTools.PlayAudio(EffectAudio.RouletteCell);
            int left = i < minSteps ? minSteps - i + cells.Length : (target - cellIndex + cells.Length) % cells.Length;
            float speed = Mathf.Clamp01(Mathf.Min(i, left) / (float)cells.Length);
            yield return new WaitForSeconds(Mathf.Lerp(MaxGap, MinGap, speed));
        }
        running = false;

        RouletteCell won = cells[cellIndex];
        if (occupy)
            won.Flag = true;
        winEffect.transform.position = won.transform.position;
        NGUITools.SetActive(winEffect, true);
        AudioTools.PlayAudio(EffectAudio.RouletteExcited);
        if (Completed != null) Completed(lotteryid);
        StartCoroutine(Idle());
    }
}
