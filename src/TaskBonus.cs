/*
 * Shows the finished task count and an hp bonus worked out from it.
 */
using UnityEngine;
using UnityObject=UnityEngine.Object;
using com.syvanex.data;
using com.syvanex;
using System;

public class TaskBonus : MonoBehaviour {
    public UILabel hpBonus;
    public UILabel finished;
    public UILabel skillPoint;

    int mFinishedCount;

    public int finishedCount {
        get { return mFinishedCount; }
        // Labels are rewritten only when the value changes, so setting the starting value of 0
        // updates nothing. The bonus is one per five finished tasks: 12 gives 2.
        set { if (mFinishedCount != value) {
                mFinishedCount = value;
                finished.text = mFinishedCount.ToString();
                hpBonus.text = Mathf.FloorToInt(mFinishedCount / 5f).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }

    public void Render()
    {
      
    }
}
