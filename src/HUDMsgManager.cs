/*
 * Keeps one HUDMessage per target object, created on first use from HudTextPrefab under
 * hudFollowTargetParent with a UIFollowTarget that tracks the target at defaultOffset. Untargeted
 * text goes to the shared hudMessage with a board. While enabled, a coroutine checks once a second
 * and destroys every per-target HUDMessage that has no entries left.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
#region Singleton and DoSth after Awake
public class HUDMsgManager : MonoBehaviour
{
    public static HUDMsgManager Instance { get; private set; }
    #endregion

    #region Inspector 
    readonly Dictionary<GameObject, HUDMessage> hudMap = new Dictionary<GameObject, HUDMessage>();
    
    public HUDMessage hudMessage;
    public GameObject hudFollowTargetParent;

    public Object HudTextPrefab;

    public float defaultDelay = 2;

    public Vector3 defaultOffset = new Vector3(0, 300, 0);
    public bool reserve = false;
    #endregion

    #region Unity Callback

    public void Awake()
    {
        // A second manager destroys its own object at once; with reserve set the first one
        // survives scene loads.
        if (Instance != null)
        { DestroyImmediate(gameObject); return; }

        Instance = this;
        if (reserve)
            DontDestroyOnLoad(gameObject);
		
    }

    public void OnEnable()
    {
        StartCoroutine(ClearTask());
    }

	IEnumerator ClearTask() {
		while (enabled) {
			yield return new WaitForSeconds (1);
			// Keys are copied first so entries can be removed during the loop.
			var keys = hudMap.Keys.ToArray ();
			foreach (var key in keys) {
				HUDMessage hudMsg = hudMap [key];
				if (!hudMsg.isVisible) {
					GameObject.Destroy (hudMsg.gameObject);
					hudMap.Remove (key);
				}
			}
		}
	}

	public void OnDisable() {
		StopCoroutine ("ClearTask");
	}
    #endregion

    public void RemoveText(GameObject target)
    {
        HUDMessage formatTextFly;
        if (hudMap.TryGetValue(target, out formatTextFly))
        {        
            Destroy(formatTextFly.gameObject);
            hudMap.Remove(target);
        }
    }
	public void AddText(GameObject target, string text, Color color, float size = 0, float stayDuration = -1f) {
		HUDMessage h = GetHudText (target);
		// A negative duration switches that target's whole HUD to static layout, which is not
		// undone here, and the entry then stays defaultDelay seconds.
		if (stayDuration < 0)
				h.isStatic = true;
		if (h != null) {
			h.Add (text, color , size, (stayDuration < 0) ? defaultDelay : stayDuration);
		}
	}

	public void AddText(string text, Color color, float size = 0, float stayDuration = -1f) {
		stayDuration = (stayDuration < 0) ? defaultDelay : stayDuration;
		hudMessage.AddWithBoard (text, color , size, stayDuration);
	}

	public void ClearMessage() {
		if (hudMessage) {
			hudMessage.Clear ();
		}
	}
    HUDMessage GetHudText(GameObject target)
    {
        HUDMessage formatText;

        if (!hudMap.TryGetValue(target, out formatText))
        {
            // The prefab must carry a HUDMessage, since the dictionary stores what GetComponent
            // returns.
            var msgParent = (GameObject)Instantiate(HudTextPrefab, transform.position, transform.rotation);
            msgParent.transform.parent = hudFollowTargetParent.transform;

            msgParent.transform.localScale = Vector3.one;

            formatText = msgParent.GetComponent<HUDMessage>();
            hudMap.Add(target, formatText);

            var follow = msgParent.AddComponent<UIFollowTarget>();
            follow.target = target.transform;
            follow.offset = defaultOffset;
        }

        return formatText;
    }

    #region Unity Callback
    
    public void OnDestroy()
    {
        // Only the current singleton clears Instance, so a destroyed duplicate leaves it in place.
        if (this == Instance)
            Instance = null;
        hudMap.Clear();
    }
    #endregion
}
