/*
 * Shows floating text and chat boards above game objects, keeping one HUDText per target that is
 * created on first use and made to follow that target. A coroutine started in OnEnable checks each
 * second and destroys and forgets any HUDText that is no longer visible, so the next message to
 * that target builds a new one.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIChatBoardManager : MonoBehaviour
{
    private readonly Dictionary<GameObject, HUDText> hudMap =
        new Dictionary<GameObject, HUDText>();

    public Object ChatBoardPrefab;

    public float defaultDelay;

    public Vector3 defaultOffset;

    public Object HudTextPrefab;

    /// <summary>
    /// Set to this component in each OnEnable and cleared in OnDisable, so it is null while no
    /// manager is enabled.
    /// </summary>
    public static UIChatBoardManager Instance { get; private set; }

    public void OnEnable()
    {
        Instance = this;
        StartCoroutine(ClearTask());
    }

    private IEnumerator ClearTask()
    {
        while (true)
        {
            //  每秒清理一次字幕是否已消失
            yield return new WaitForSeconds(1f);

            if (!enabled)
                yield break;

            // Keys are copied to an array first because removing dictionary entries while
            // enumerating it directly would throw.
            var keys = hudMap.Keys.ToArray();
            foreach (var key in keys)
            {
                var hudText = hudMap[key];
                if (!hudText.isVisible)
                {
                    Destroy(hudText.gameObject);
                    hudMap.Remove(key);
                }
            }
        }
    }

    public void OnDisable()
    {
        StopCoroutine("ClearTask");
        Instance = null;
    }

    public void AddText(GameObject target, string text, Color color, float stayDuration = -1)
    {
        var hudText = GetHudText(target);
        // A negative stayDuration, including the default -1, selects defaultDelay, while 0 or any
        // positive value is passed on unchanged.
        hudText.Add(text, color, stayDuration < 0 ? defaultDelay : stayDuration);
    }

    private HUDText GetHudText(GameObject target)
    {
        HUDText hudText;
        if (!hudMap.TryGetValue(target, out hudText))
        {
            // The new HUDText is placed under this manager's parent and gets a UIFollowTarget that
            // pins it to the target's transform plus defaultOffset.
            var go = (GameObject) Instantiate(HudTextPrefab, transform.position, transform.rotation);
            go.transform.parent = transform.parent;
            go.transform.localScale = Vector3.one;
            hudText = go.GetComponent<HUDText>();
            hudMap.Add(target, hudText);
            var followTarget = go.AddComponent<UIFollowTarget>();
            followTarget.target = target.transform;
            followTarget.offset = defaultOffset;
        }
        return hudText;
    }

    public void AddRichText(GameObject target, string text, float stayDuration = -1)
    {
        var hudText = GetHudText(target);
        var go = (GameObject) Instantiate(ChatBoardPrefab, transform.position, transform.rotation);
        var chatBoard = go.GetComponent<UIChatBoard>();
        chatBoard.ContentText = text;
        hudText.Add(go, stayDuration < 0 ? defaultDelay : stayDuration);
    }
}
