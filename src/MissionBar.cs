using UnityEngine;

/// <summary>
/// A first-win task of the prize window: its claim button, enabled with its effect while the task
/// is done and not claimed yet.
/// </summary>
public class MissionBar : MonoBehaviour
{
    /// <summary>
    /// The task states ScFightRewardInfo gives: not done, done (claimable), claimed.
    /// </summary>
    const short Done = 1;
    const short Claimed = 2;

    /// <summary>
    /// Texts of the states, in their order.
    /// </summary>
    const int TextState = 5280;

    public UIButton btn;
    public UILabel state;
    public ParticleSystemController effect;

    public void UpdateState(short task)
    {
        btn.isEnabled = task == Done;
        state.text = TextPool.Get(TextState + Mathf.Clamp(task, 0, Claimed));
        if (task == Done)
        {
            effect.gameObject.SetActive(true);
            effect.Play(btn.transform.position, true);
        }
        else
        {
            effect.gameObject.SetActive(false);
        }
    }

    public void PauseEffect(bool pause)
    {
        effect.Pause(pause);
    }
}
