/*
 * Roulette variant whose cells can be closed once they have been won. AdvancedCell maps Flag onto
 * its BlockAnimation, and AdvancedMachine's NextCell skips closed cells, falling back to the first
 * cell when no open one turns up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdvancedCell : RouletteCell {
    public BlockAnimation block;

    public override void Fill(int id,bool flag=false) {
        lotteryid = id;
        // The flag decides whether the block starts out closed.
        block.DoReset(flag);
        Refresh();
    }

    public override bool Flag {
        set {
            block.DoClose(value, FlagCompleted);
        }
        get {
            return block.closed;
        }
    }
}

[RequireComponent(typeof(AudioSource))]
public class AdvancedMachine : RouletteMachine {
    protected override int CellPass {
        get { return 16; }
    }
    protected override float MaxGap {
        get { return 0.2f; }
    }
    protected override float MinGap {
        get { return 0.05f; }
    }

    protected override float IdleGap {
        get { return 1.0f; }
    }

    protected override void Awake() {
        base.Awake();
        occupy = true;
    }

    protected override RouletteCell NextCell() {
        int pass = 1;
        do {
            RouletteCell cell = base.NextCell();
            if (!cell.Flag) {
                return cell;
            }
            // Gives up once 17 cells have been checked without finding an open one, or as soon as
            // running turns false.
            if (pass++ > CellPass) {
                break;
            }
        } while (running);
        //全被中过了？
        cellIndex = 0;
        return cells[cellIndex];
    }

    public override void Fill(List<int> ids, List<int> posids) {
        int idx = 0;
        foreach (int id in ids) {
            // Cell idx starts closed when its position is listed in posids; for example, posids
            // {2} closes only the third cell.
            cells[idx].Fill(id, posids.Contains(idx));
            ++idx;
        }
    }
}
