/*
 * Switches the attached camera to clear only depth once a battle begins, so it draws over what
 * earlier cameras rendered; the listener is removed when the object is destroyed.
 */
using UnityEngine;

public class CameraFixedUp : MonoBehaviour
{
    private void Awake()
    {
        EventManager.AddListener(BattleEvent.Battle_Begin, onBattleBegin);
    }
    private void onBattleBegin(GameEvent evt)
    {
        gameObject.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
    }
    private void OnDestroy()
    {
        EventManager.RemoveListener(BattleEvent.Battle_Begin, onBattleBegin);
    }
}
