/*
 * Queues pop-up messages and shows at most one per msgGap seconds, checked in FixedUpdate. The
 * public Add only enqueues; the private Add instantiates msgprefab under this object's transform
 * at the given local offset and scale, then makes its PopMsg rise with the text. Awake must run
 * first so the parent transform is cached.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopMsgMgr : MonoBehaviour {
    public Object msgprefab;
    public float msgGap = 0.5f;

    private struct MsgParam {
        public string msg;
        public Vector3 offset;
    }

    private readonly List<MsgParam> msgs = new List<MsgParam>();
    /// <summary>
    /// Starting at float.MinValue lets the first queued message appear on the next FixedUpdate
    /// without waiting a gap.
    /// </summary>
    private	float msgtime = float.MinValue;
    private Transform trans;
    
    public void Awake() {
        trans = transform;
    }
	
	public void FixedUpdate () {
        if (msgs.Count > 0) {
            float now = Time.time;
            if (now > msgtime + msgGap) {
                msgtime = now;
                Add(msgs[0]);
                msgs.RemoveAt(0);
            }
        }
	}

    public void Add(string message, Vector3 dest) {
        msgs.Add(new MsgParam() { msg = message, offset = dest });
    }

    private void Add(MsgParam param) {
        var msg = ((GameObject)Instantiate(msgprefab)).GetComponent<PopMsg>();
        msg.transform.parent = trans;
		msg.transform.localPosition = param.offset;
		msg.transform.localRotation = Quaternion.identity;
        msg.transform.localScale = new Vector3(24.0f, 24.0f, 1f);
        msg.Rise(param.msg);
    }
}
