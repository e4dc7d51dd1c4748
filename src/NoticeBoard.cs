/*
 * Scrolling notice bar that queues messages in three lists and plays them one at a time in a
 * coroutine. Laba messages come first, then reminds, then common notices. Priority is checked
 * again after each message, so a newly queued laba or remind overtakes notices that are waiting.
 * Startup queues a message, activates the board and starts the coroutine if none is running. The
 * board hides itself once every list is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 游戏频道提示信息，如系统广播或者邮件等。
/// </summary>
public class NoticeBoard : MonoBehaviour
{
    public enum Type
    {
        Common, 
        Remind, 
        Laba, 
    }

    /// <summary>
    /// Scroll speed in local units per second; Width is the visible width beyond which content
    /// scrolls instead of standing still.
    /// </summary>
    public const float speed = 100f;
    public const float Width = 700f;

    public UILabel title;
    public UILabel content;
    public UISprite laba;

    private Transform contentTransform;
    private Vector3 from;
    private readonly List<string> labas = new List<string>();
    private readonly List<string> reminds = new List<string>();
    private readonly List<string> notices = new List<string>();
    private bool rolling;

    public void Awake()
    {
        contentTransform = content.transform;
        // Resting position of the content, restored before each message.
        from = contentTransform.localPosition;
        laba.gameObject.SetActive(false);
        title.gameObject.SetActive(true);
    }

    public void OnDisable()
    {
        // Deactivating the object stops its coroutine, so clearing the flag lets the next Startup
        // start a new one; queued messages stay in the lists.
        rolling = false;
    }

    public void Startup(string notice, Type type)
    {
        switch (type)
        {
            case Type.Laba:
                labas.Add(notice);
                break;
            case Type.Remind:
                reminds.Add(notice);
                break;
            // Common and any other type go to the notices list.
            default:
                notices.Add(notice);
                break;
        }

        // The object is activated first because a coroutine cannot start on an inactive object.
        if (!gameObject.activeInHierarchy)
        {
            NGUITools.SetActive(gameObject, true);
        }

        if (!rolling)
        {
            StartCoroutine(Rolling());
        }
    }

    IEnumerator Rolling()
    {
        rolling = true;
        bool first = true;
        // Only the laba and remind flags are cached; the loop condition checks notices directly.
        bool isLaba = labas.Count > 0;
        bool isRemind = reminds.Count > 0;

        while (isLaba || isRemind || notices.Count > 0)
        {
            // The laba icon shows only for laba messages, which also get an empty title.
            laba.gameObject.SetActive(isLaba);

            if (isLaba)
            {
                title.text = string.Empty;
                content.text = labas[0];
                labas.RemoveAt(0);
            }
            else if (isRemind)
            {
                title.text = TextPool.GetConcept(109);
                content.text = reminds[0];
                reminds.RemoveAt(0);
            }
            else
            {
                title.text = TextPool.GetConcept(110);
                content.text = notices[0];
                notices.RemoveAt(0);
            }

            // The scale-in tween plays only for the first message of a run.
            if (first)
            {
                first = false;
                TweenScale.Begin(gameObject, 0.5f, Vector3.zero, Vector3.one);
                yield return new WaitForSeconds(0.5f);
            }

            contentTransform.localPosition = from;
            // Rendered width of the text in parent units.
            float offset = content.relativeSize.x * contentTransform.localScale.x;
            // Every message first holds still: 3 s for reminds and 2.5 s for the others.
            yield return new WaitForSeconds(isRemind ? 3.0f : 2.5f);

            if (offset > Width)
            {
                Vector3 value = from;
                Vector3 end = from;
                end.x += offset;

                // Each frame moves the text by speed / targetFrameRate, a fixed step rather than
                // Time.deltaTime. At 30 fps that is about 3.33 units per frame, so 900 units of
                // text scroll out in 270 frames.
                for (float elapse = 1.0f / Application.targetFrameRate; end.x >= from.x; )
                {
                    float dt = speed * elapse;
                    value.x -= dt;
                    end.x -= dt;
                    contentTransform.localPosition = value;
                    yield return 0;
                }
            }
            else
            {
                // Short text waits a little more in proportion to its width: an offset of 350
                // waits 1.5 s.
                yield return new WaitForSeconds(1 + offset / Width);
            }

            // Check if new notice come.
            isLaba = labas.Count > 0;
            isRemind = reminds.Count > 0;
        }

        // Reached only when all three lists are empty.
        gameObject.SetActive(false);
        rolling = false;
    }
}
