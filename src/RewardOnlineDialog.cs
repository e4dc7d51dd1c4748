/*
 * A Dialog subclass with no fields and an empty constructor.
 */
using UnityEngine;

public class RewardOnlineDialog : Dialog
{
    public RewardOnlineDialog()
	{
    }
}
