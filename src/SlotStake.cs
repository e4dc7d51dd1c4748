/*
 * Makes sibling stake chips behave like radio buttons, showing the Checked child only on the
 * selected one. The flag persists, so re-enabling restores the chip's look.
 */
using UnityEngine;

public class SlotStake : MonoBehaviour
{
    private Transform root;
    private GameObject check;
    private bool checkState;

    private SlotStake[] stakes;

    public void Awake()
    {
        root = transform.parent;
        check = transform.FindChild("Checked").gameObject;

        // Collects every SlotStake under the parent, including deeper ones; Select then limits
        // changes to chips that share the same parent.
        stakes = root.GetComponentsInChildren<SlotStake>();
    }

    public void OnEnable()
    {
        Check(checkState);
    }

    /// <summary>
    /// 选中该筹码
    /// </summary>
    public void Select()
    {
        Check(true);
        if (root != null && stakes != null)
        {
            for (int i = 0, j = stakes.Length; i < j; i++)
            {
                SlotStake s = stakes[i];
                if (s != this && s.root == root)
                    s.Check(false);
            }
        }
    }

    private void Check(bool state)
    {
        checkState = state;
        if (check != null)
            check.SetActive(state);
    }
}
