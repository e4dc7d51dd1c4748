/*
 * Shows a bouncing pop-in whenever a private kill notice event arrives, and can put HTML text in
 * the attached NGUIHTML component for a fixed time.
 */
using UnityEngine;
using System.Collections;

public class PrivateAnnounce : MonoBehaviour {

    public const float duration = 2f;

    private NGUIHTML selfKillInfo;

    public void Awake()
    {
        selfKillInfo = GetComponent<NGUIHTML>();
        // The listener is added in Awake and removed in OnDestroy, so notices still reach this
        // component while it is disabled.
        EventManager.AddListener(BattleEvent.Notice_Private, onNoticePrivate);
    }

	void onNoticePrivate (GameEvent evt) {
        
        var killInfo = (client.PrivateKillNotice)evt.data;

        // The scale starts at zero so the 0.6-second bounce grows it to full size.
        transform.localScale = Vector3.zero;
        var updateScale = TweenScale.Begin(gameObject, 0.6f, Vector3.one);
        updateScale.method = UITweener.Method.BounceIn;
    }

    IEnumerator UpdateDisplay(string content) {
        selfKillInfo.html = content;
        // The text stays up for duration seconds (2) and is then cleared.
        yield return new WaitForSeconds(duration);
        selfKillInfo.html = string.Empty;
    }

    public void OnEnable()
    {
        // Leftover text is cleared when the object is enabled again.
        if(!string.IsNullOrEmpty(selfKillInfo.html))
        {
            selfKillInfo.html = string.Empty;
        }
    }

    public void OnDestroy()
    {
        EventManager.RemoveListener(BattleEvent.Notice_Private, onNoticePrivate);
    }
}
