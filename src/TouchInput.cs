/*
 * Turns Unity touches into per-finger begin, move and end events for scene objects, and rotates or
 * scales those objects with inertia. Each frame TouchManager reads up to five touches and ties
 * each finger id to a TouchInfo taken from a static pool. It picks the receiving object by a
 * raycast from the main camera or by registered screen rectangles, and calls that object's
 * TouchRecorder. TouchRecorder follows a single finger and passes its events to the subclass
 * hooks. SingleFingerRotator and TouchTwist turn those hooks into rotation or scale, then start a
 * coroutine that decays the spin speed. Update reads UICamera.eventFlags and clears them at the
 * end of each frame.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;



/// <summary>

/// Single touch rotation script.

/// </summary>

public class SingleFingerRotator : TouchRecorder {

	/// <summary>

	/// 转动衰减系数.

	/// </summary>

	public float damp;

	/// <summary>

	/// 开始触摸的时间.

	/// </summary>

	float startTime;

	/// <summary>

	/// 是否已经处理过滑动事件.

	/// </summary>

	bool handleMove;

	/// <summary>

	/// 每秒旋转的角度.

	/// </summary>

	Vector2 angleSpeed;

	protected override void _OnTouchBegin (TouchInfo touchInfo)

	{

		// This stops only a coroutine started by name, which is how DampRotate is started.
		StopCoroutine ("DampRotate");

		startTime = Time.time;

	}

	/// <summary>
	/// Hook called only for the finger this recorder tracks, and only while the component is
	/// enabled.
	/// </summary>
	protected override void _OnTouchMove (TouchInfo touchInfo)

	{

		// first several offsets are usually wrong

		if (!handleMove) {

			// Moves in the first 0.05 s after touch begin are dropped. handleMove is not cleared
			// in this class, so once it is true, moves from later touches are applied at once.
			if (Time.time - startTime < 0.05f) {

				return;

			}

			handleMove = true;

		}

		// Treats one pixel as one degree about world axes: dragging right turns the object about
		// world y by a negative angle, and dragging up turns it about world x.
		transform.Rotate (touchInfo.deltaMove.y, -touchInfo.deltaMove.x, 0, Space.World);

		// Keeps a running average of pixels per frame, carried over from earlier touches because
		// it is never reset. For example, from (0,0) a delta of (20,0) gives (2,0).
		angleSpeed = Vector2.Lerp (angleSpeed, touchInfo.deltaMove, 0.1f);

	}

	protected override void _OnTouchEnd (TouchInfo touchInfo)

	{

		// A release with an averaged speed below 1 pixel per frame does not start inertia.
		if (angleSpeed.magnitude < 1f) {

			return;

		}

		StartCoroutine ("DampRotate");

	}



	/// <summary>
	/// Spins by angleSpeed once per frame, with no deltaTime scaling, then multiplies it by (1 -
	/// damp*dt). With damp 2 and dt 0.02 that factor is 0.96. It stops once the squared speed drops
	/// below 0.1, about 0.32 in length.
	/// </summary>
	IEnumerator DampRotate ()

	{

		while (true) {

			transform.Rotate (angleSpeed.y, -angleSpeed.x, 0f, Space.World);

			Vector2 next = angleSpeed - angleSpeed * damp * Time.deltaTime;

			if (next.sqrMagnitude < 0.1f) {

				break;

			}

			angleSpeed = next;

			yield return 0;

		}

	}



}

/// <summary>

/// 接收触摸事件.

/// </summary>

public class TouchHandler : MonoBehaviour

{

	/// <summary>

	/// 触摸结束事件.

	/// </summary>

	TouchDelegate mTouchEndDelegate;

	/// <summary>

	/// 触摸结束事件.

	/// </summary>

	public event TouchDelegate TouchEndDelegate {

		add { mTouchEndDelegate += value; }

		remove { mTouchEndDelegate -= value; }

	}

	/// <summary>

	/// 触摸开始事件.

	/// </summary>

	TouchDelegate mTouchBeginDelegate;

	/// <summary>

	/// 触摸开始事件.

	/// </summary>

	public event TouchDelegate TouchBeginDelegate {

		add { mTouchBeginDelegate += value; }

		remove { mTouchBeginDelegate -= value; }

	}

	/// <summary>

	/// 触摸移动事件.

	/// </summary>

	TouchDelegate mTouchMoveDelegate;

	/// <summary>

	/// 触摸移动事件.

	/// </summary>

	public event TouchDelegate TouchMoveDelegate {

		add { mTouchMoveDelegate += value; }

		remove { mTouchMoveDelegate -= value; }

	}

	/// <summary>

	/// 触摸敲击事件.

	/// </summary>

	TouchDelegate mTapDelegate;

	/// <summary>

	/// 触摸敲击事件.

	/// </summary>

	public event TouchDelegate TapDelegate {

		add { mTapDelegate += value; }

		remove { mTapDelegate -= value; }

	}



	/// <summary>

	/// 触摸结束回调函数.

	/// </summary>

	/// <param name="touchInfo">Touch info.</param>

	public void OnTouchEnd (TouchInfo touchInfo)

	{

		// Each On* method here raises its event with this gameObject as sender. With no
		// subscribers the call does nothing.
		if (mTouchEndDelegate != null) {

			mTouchEndDelegate (gameObject, touchInfo);

		}

	}



	/// <summary>

	/// 触摸开始回调函数.

	/// </summary>

	/// <param name="touchInfo">Touch info.</param>

	public void OnTouchBegin (TouchInfo touchInfo)

	{

		if (mTouchBeginDelegate != null) {

			mTouchBeginDelegate (gameObject, touchInfo);

		}

	}



	/// <summary>

	/// 触摸移动回调函数.

	/// </summary>

	/// <param name="touchInfo">Touch info.</param>

	public void OnTouchMove (TouchInfo touchInfo)

	{

		if (mTouchMoveDelegate != null) {

			mTouchMoveDelegate (gameObject, touchInfo);

		}

	}



	/// <summary>

	/// 触摸敲击回调函数.

	/// </summary>

	/// <param name="touchInfo">Touch info.</param>

	public void OnTap (TouchInfo touchInfo)

	{

		if (mTapDelegate != null) {

			mTapDelegate (gameObject, touchInfo);

		}

	}

}

/// <summary>

/// 触摸的基本信息，包括接收该触摸信息的组件、触摸点的坐标等.

/// </summary>

public class TouchInfo
{

	/// <summary>

	/// 用于内存池分配的对象.

	/// </summary>

	public static LinkedList<TouchInfo> pool = new LinkedList<TouchInfo>();

	/// <summary>

	/// 触摸点在屏幕上的偏移.

	/// </summary>

	public Vector2 deltaMove;

	/// <summary>

	/// 手指的Id值, 类似判断唯一操作对象的Id.

	/// </summary>

	public int fingerId;

	/// <summary>

	/// 触摸点的坐标.

	/// </summary>

	public Vector2 touchPoint;

	/// <summary>

	/// 获取触摸碰到的对象.

	/// </summary>

	public TouchRecorder handler;

	/// <summary>

	/// 触摸开始的坐标.

	/// </summary>

	/// <value>The first touch point.</value>

	public Vector2 firstTouchPoint{ get; private set; }

	/// <summary>

	/// 触摸开始的时间.

	/// </summary>

	/// <value>The first touch time.</value>

	public float firstTouchTime{ get; private set; }

	/// <summary>

	/// 触摸事件已经连续发生了几帧, 做平滑偏移量.

	/// </summary>

	public int processedMove;

	/// <summary>

	/// 持续没有触摸消息的帧数.

	/// </summary>

	public int ttl;

	/// <summary>

	/// 上一次发生触摸事件的时间.

	/// </summary>

	public float lastEventTime;



	/// <summary>

	/// 分配一个触摸信息对象.

	/// </summary>

	/// <returns>The alloc.</returns>

	/// <param name="fingerId">Finger identifier.</param>

	/// <param name="touchPoint">Touch point.</param>

	/// <param name="target">Target.</param>

	public static TouchInfo Alloc (int fingerId, Vector2 touchPoint, TouchRecorder target)

	{

		// A pooled object keeps its old processedMove, ttl and lastEventTime, so callers must
		// reset them, as HandleTouchBegin does.
		TouchInfo ret;

		if (pool.Count > 0) {

			ret = pool.First.Value;

			pool.RemoveFirst ();

			ret.deltaMove = Vector2.zero;

		} else {

			ret = new TouchInfo ();

		}

		ret.fingerId = fingerId;

		ret.handler = target;

		ret.firstTouchPoint = ret.touchPoint = touchPoint;

		ret.firstTouchTime = Time.time;

		return ret;

	}



	/// <summary>

	/// 释放触摸信息对象.

	/// </summary>

	/// <param name="touch">Touch.</param>

	public static void Free (TouchInfo touch)

	{

		// Free does not remove the entry from TouchManager's map, so callers remove it first.
		// Freeing the same object twice would let two later Alloc calls return one shared object.
		touch.handler = null;

		pool.AddLast (touch);

	}

}

/// <summary>

/// 触摸管理，将唯一的Touch对象分配给接收它响应的组件.

/// </summary>

public class TouchManager : MonoBehaviour
{

	//静态成员变量

	static TouchManager instance;



	/// <summary>
	/// Checked in the order added. The first rectangle that contains the point and has a non-null
	/// handler wins.
	/// </summary>
	readonly List<IntestRectInfo> intestRectInfos = new List<IntestRectInfo> ();

	/// <summary>
	/// Bit mask of ignored fingers, indexed by fingerId &amp; 31. Finger 33, for example, shares a
	/// bit with finger 1.
	/// </summary>
	int ignoreTouchFlags = 0;

	/// <summary>
	/// Holds one live TouchInfo per finger id. Entries leave it through HandleTouchEnd, a repeated
	/// Began, or the ttl timeout in Update.
	/// </summary>
	readonly Dictionary<int, TouchInfo> touchInfoMap = new Dictionary<int, TouchInfo> ();



	/// <summary>

	/// 每次发射射线消息，以屏幕为单位.false则通过UI的响应栏来确定响应对象.

	/// </summary>

	public bool broadcastToGameobjects = false;



	/// <summary>

	/// 触电误差.

	/// </summary>

	public float errorTime = 0.1f;

	/// <summary>

	/// 鼠标的坐标记录.

	/// </summary>

	Vector2 lastMousePosition;

	/// <summary>

	/// 提供给触电组件的偏移.

	/// </summary>

	Vector2 processingDeltaMove;



	/// <summary>

	/// 当前在操作的手指的触摸坐标.

	/// </summary>

	Vector2 processingPosition;

	/// <summary>

	/// 触电误差坐标变化的平方.

	/// </summary>

	public float sqrErrorDelta = 200;

	public readonly bool[] flags = new bool[5];

	/// <summary>
	/// Null until some TouchManager runs Awake. If several exist, the last one to run Awake is
	/// used.
	/// </summary>
	public static TouchManager Instance {

		get {

			return instance;

		}

	}

	public void Awake ()

	{

		lastMousePosition = Input.mousePosition;

		processingPosition = processingDeltaMove = Vector2.zero;

		instance = this;

	}

	public void ignoreTouch (int fingleId)

	{

		// Update tests the bit with 1 << fingerId. C# masks an int shift count to its low five
		// bits, so that picks the same bit as the & 0x1F here.
		ignoreTouchFlags |= 1 << (fingleId & 0x1F);

	}

	public void processTouch (int fingleId)

	{

		ignoreTouchFlags &= ~(1 << (fingleId & 0x1F));

	}

	public void RegisterIntestRect (Rect rect, GameObject handler)

	{

		intestRectInfos.Add (new IntestRectInfo{ rect = rect, handler = handler });

	}

	/// <summary>
	/// Compares rectangles only, not handlers, and removes just the first exact match.
	/// </summary>
	public void UnRegisterIntestRect (Rect rect)

	{

		for (int i = 0; i < intestRectInfos.Count; i++) {

			if (intestRectInfos [i].rect.Equals (rect)) {

				intestRectInfos.RemoveAt (i);

				break;

			}

		}

	}

	/// <summary>
	/// True when the touch is younger than errorTime seconds and has moved a squared distance below
	/// sqrErrorDelta. With the default 200 that is about 14 pixels.
	/// </summary>
	bool IsTab (TouchInfo touchInfo)

	{

		float deltaTime = Time.time - touchInfo.firstTouchTime;

		bool timeTest = deltaTime < errorTime;

		Vector2 deltaPos = touchInfo.touchPoint - touchInfo.firstTouchPoint;

		bool sqrDeltaTest = deltaPos.sqrMagnitude < sqrErrorDelta;

		return timeTest & sqrDeltaTest;

	}

	void HandleTouchBegin (int fingerId)

	{

		TouchInfo oldTouch;

		bool b = touchInfoMap.TryGetValue (fingerId, out oldTouch);

		// A Began on a finger that is still tracked first ends the old touch, so its recorder
		// never keeps a stale finger.
		if (b) {

			//告诉监听对象上一个操作直接结束

			oldTouch.handler.OnTouchEnd (oldTouch);

			touchInfoMap.Remove (fingerId);

			TouchInfo.Free (oldTouch);

		}



		//找到点击到的对象

		GameObject handler = null;

		if (broadcastToGameobjects) {

			Ray ray = Camera.main.ScreenPointToRay (new Vector3 (processingPosition.x, processingPosition.y, 0));

			RaycastHit hit;

			// A miss leaves this finger untracked. Its later Moved and Ended phases are then
			// skipped in Update.
			if (!Physics.Raycast (ray, out hit)) {

				//如果点击的范围没有碰撞框，则取消记录

				touchInfoMap.Remove (fingerId);

				return;

			}

			handler = hit.transform.gameObject;



		} else {

			foreach (IntestRectInfo info in intestRectInfos) {

				if (info.rect.Contains (processingPosition)) {

					handler = info.handler;

					if (handler != null) {

						break;

					}

				}

			}

		}



		if (handler == null)

			return;

		//寻找对应的通知对象.

		TouchRecorder tr = handler.GetComponent<TouchRecorder> ();

		// Objects without a TouchRecorder receive nothing, and the finger stays untracked.
		if (tr == null) {

			return;

		}

		//创建新的Touch对象

		TouchInfo touch = TouchInfo.Alloc (fingerId, processingPosition, tr);

		touch.processedMove = touch.ttl = 0;

		touch.lastEventTime = Time.time;

		//将针对的对象纪录到表中.

		touchInfoMap [fingerId] = touch;

		// The entry is stored before OnTouchBegin, so a recorder that declines the touch (already
		// busy) still leaves it tracked until it ends.
		tr.OnTouchBegin (touch);

	}

	void HandleTouchMove (int fingleId, TouchInfo touchInfo, float deltaTime)

	{

		// Also catches a destroyed recorder, which Unity's equality treats as null.
		if (touchInfo.handler == null) {

			touchInfoMap.Remove (fingleId);

			TouchInfo.Free (touchInfo);

			return;

		}

		//更新触摸点

		touchInfo.deltaMove = processingPosition - touchInfo.touchPoint;

		touchInfo.touchPoint = processingPosition;



		//平滑偏移量

		if (touchInfo.processedMove < 1) {

			// Only the first move is smoothed: its delta is scaled by frame time over the time
			// since touch begin. Begin at 1.0 s and first move at 1.1 s with dt 0.02 gives a
			// factor of 0.2, so a 50 px jump becomes 10 px.
			float curPlusDeltaTime = Time.time - touchInfo.lastEventTime;

			// If Time.time equals lastEventTime, curPlusDeltaTime is zero and the raw deltaMove
			// is kept.
			if (curPlusDeltaTime > 0f)

				touchInfo.deltaMove *= Time.deltaTime / curPlusDeltaTime;

			touchInfo.processedMove++;

			// Moves lastEventTime halfway toward now. After this, processedMove is 1 and later
			// moves use the raw delta.
			touchInfo.lastEventTime += curPlusDeltaTime / 2;

		} else {

			touchInfo.lastEventTime = Time.time;

		}



		//发送移动消息

		touchInfo.handler.OnTouchMove (touchInfo);

		//重置检测.

		touchInfo.ttl = 0;

	}

	/// <summary>
	/// A stationary finger still sends OnTouchMove, with a zero or tiny delta, so recorders get a
	/// call every frame the finger is down.
	/// </summary>
	void HandleTouchStay (int fingleId, TouchInfo touchInfo)

	{

		if (touchInfo.handler == null) {

			touchInfoMap.Remove (fingleId);

			TouchInfo.Free (touchInfo);

			return;

		}

		//更新触摸点

		touchInfo.deltaMove = processingPosition - touchInfo.touchPoint;

		touchInfo.touchPoint = processingPosition;

		touchInfo.ttl = 0;

		touchInfo.handler.OnTouchMove (touchInfo);

	}

	void HandleTouchEnd (int fingleId, TouchInfo touchInfo)

	{

		if (touchInfo.handler != null) {

			touchInfo.handler.OnTouchEnd (touchInfo);

		}

		touchInfoMap.Remove (fingleId);

		TouchInfo.Free (touchInfo);

	}

	

	public void Update ()

	{

		// Without a main camera the whole frame is skipped, including clearing the UI event flags.
		if (Camera.main == null)

			return;



		processingDeltaMove.Set (Input.mousePosition.x - lastMousePosition.x, Input.mousePosition.y - lastMousePosition.y);

		// The mouse position only seeds processingPosition; each processed touch overwrites it.
		lastMousePosition = processingPosition = Input.mousePosition;



		int i = 0;

		foreach (Touch touch in Input.touches) {

			// At most the first five touches in Input.touches are processed each frame.
			if (i >= 5) {

				break;

			}

			TouchInfo processingTouch;

			bool b = touchInfoMap.TryGetValue (touch.fingerId, out processingTouch);

			// When the UI flag for this slot is set, a finger that is not yet tracked is skipped,
			// while one already tracked keeps receiving events.
			if (UICamera.eventFlags [i++] && !b) {

				continue;

			}



			// ignored touch. 

			if ((ignoreTouchFlags & (1 << touch.fingerId)) != 0) {

				continue;

			}



			processingDeltaMove = touch.deltaPosition;

			processingPosition = touch.position;

			switch (touch.phase) {

			case TouchPhase.Began:

				HandleTouchBegin (touch.fingerId);

				break;

				

			case TouchPhase.Moved:

				if (!b) {

					continue;

				}

				//处理正在进行的操作

				//更新触摸点

				HandleTouchMove (touch.fingerId, processingTouch, touch.deltaTime);

				break;

				

			case TouchPhase.Stationary:

				//处理静止不动的操作.

				if (!b) {

					continue;

				}

				HandleTouchStay (touch.fingerId, processingTouch);

				break;

			// Covers Ended and Canceled; both end the touch.
			default:

				if (!b) {

					continue;

				}

				//处理结束的操作.

				HandleTouchEnd (touch.fingerId, processingTouch);

				break;

			}

		}



		//检查touchInfoMap中是否存在已经没有事件响应的触摸信息，若存在，删除之.



		foreach (KeyValuePair<int,TouchInfo> pair in touchInfoMap) {

			TouchInfo touch = pair.Value;

			// Move and Stay reset ttl to 0 earlier in the frame, so a finger reported every frame
			// stays at 1. After 21 frames with no report the touch is ended. At most one touch
			// ends per frame, because editing a dictionary while enumerating it throws.
			if (++touch.ttl > 20) {

				HandleTouchEnd (pair.Key, pair.Value);

				//删去元素之后容器的行为不可预知.

				break;

			}

		}



		//重置事件标示位.

		UICamera.ClearEventFlags ();

	}

	class IntestRectInfo
	{

		public GameObject handler;

		public Rect rect;

	}

}

/// <summary>

/// 支持简单多点触摸逻辑的触摸处理组件.

/// </summary>

public abstract class TouchRecorder : MonoBehaviour
{

	/// <summary>
	/// Holds int.MinValue while idle, so no real finger id matches it in OnTouchMove or OnTouchEnd.
	/// </summary>
	protected Vector2 currentTouchPos;

	protected int fingerId = int.MinValue;

	protected Vector2 firstTouchPos;



	protected bool isTouching;



	/// <summary>

	/// 判断是否正在进行触摸操作.

	/// </summary>

	/// <value><c>true</c> if this instance is touching; otherwise, <c>false</c>.</value>

	public bool IsTouching { get { return enabled && isTouching; } }



	/// <summary>

	/// 获取当前的触摸点.

	/// </summary>

	/// <value>The current touch position.</value>

	public Vector2 CurrentTouchPos { get { return currentTouchPos; } }



	public void OnTouchBegin (TouchInfo touchInfo)

	{

		// Only one finger is followed at a time. While disabled, IsTouching is false, so a new
		// touch replaces the stored one but no hook runs.
		if (IsTouching)

			return;

		isTouching = true;

		fingerId = touchInfo.fingerId;

		currentTouchPos = touchInfo.touchPoint;

		firstTouchPos = touchInfo.touchPoint;

		if (!enabled)

			return;

		_OnTouchBegin (touchInfo);

	}



	public void OnTouchEnd (TouchInfo touchInfo)

	{

		if (fingerId != touchInfo.fingerId)

			return;



		isTouching = false;

		fingerId = int.MinValue;

		if (!enabled)

			return;

		_OnTouchEnd (touchInfo);

	}



	/// <summary>

	/// 触摸移动回调函数.

	/// </summary>

	/// <param name="touchInfo">Touch info.</param>

	public void OnTouchMove (TouchInfo touchInfo)

	{

		if (fingerId != touchInfo.fingerId)

			return;

		currentTouchPos = touchInfo.touchPoint;

		if (!enabled)

			return;

		_OnTouchMove (touchInfo);

	}



	protected virtual void _OnTouchBegin (TouchInfo touchInfo)

	{

	}



	protected virtual void _OnTouchMove (TouchInfo touchInfo)

	{

	}



	protected virtual void _OnTouchEnd (TouchInfo touchInfo)

	{

	}

}





/// <summary>

/// 旋转和缩放控件.

/// </summary>

class TouchTwist : MultiTouchGesture

{	/// <summary>

	/// 是否允许旋转.

	/// </summary>

	public bool enableRotation;



	/// <summary>

	/// 是否允许缩放

	/// </summary>

	public bool enableScale;

	/// <summary>

	/// 惯性衰减速度.

	/// </summary>

	public float dampFactor;


	/// <summary>

	/// 追踪点记录的距离.

	/// </summary>

	float initialDistance;

	/// <summary>

	/// 当前缩放比例.

	/// </summary>

	float currentScale;

	/// <summary>

	/// 前一次旋转方向.

	/// </summary>

	Vector2 previousDir;

	/// <summary>

	/// 当前旋转速度.

	/// </summary>

	float angleSpeed;

	/// <summary>
	/// Takes the scale from localScale.x alone and later writes it to all three axes.
	/// </summary>
	protected override void StartTrack ()

	{

		//停止之前的惯性旋转.

		StopCoroutine ("DampRotate");

		//记录初始缩放比例.

		currentScale = transform.localScale.x;

		//记录初始距离.

		initialDistance = Vector2.Distance (secondTouchStartPos, firstTouchPos);

		//记录初始方向.

		previousDir = secondTouchStartPos - firstTouchPos;

		previousDir.Normalize ();

	}

	protected override void IdentifyGesture (Vector2 secondTouch)

	{

		if (enableScale) {

			//测试缩放

			float curDistance = Vector2.Distance (secondTouch, firstTouchPos);

			// Scale stays relative to the gesture's start. With a start scale of 1, a 100 px start
			// distance and a 150 px current distance, the result is 1.5.
			float newScale = currentScale * curDistance / initialDistance;

			transform.localScale = new Vector3 (newScale, newScale, newScale);

		}

		if (enableRotation) {

			//测试旋转

			Vector2 curDir = secondTouch - firstTouchPos;

			float deltaAngle = Vector2.Angle (curDir, previousDir);

			// Vector2.Angle has no sign, so the z of the cross product supplies it. A positive z
			// means the finger turned clockwise on screen, and the angle is negated.
			if (Vector3.Cross (new Vector3 (curDir.x, curDir.y, 0), new Vector3 (previousDir.x, previousDir.y, 0)).z > 0) {

				deltaAngle = -deltaAngle;

			}

			previousDir = curDir;

			this.transform.Rotate (Vector3.forward, deltaAngle, Space.Self);

			// Averages degrees per second. A 3° step in a 0.02 s frame is 150°/s, which moves a
			// speed of 0 to 15.
			angleSpeed = Mathf.Lerp (angleSpeed, deltaAngle / Time.deltaTime, 0.1f);

		}



	}

	protected override void OnFinished ()

	{

		// Below 1°/s, or with rotation off, the release does not spin on.
		if (!enableRotation || Mathf.Abs (angleSpeed) < 1f) {

			return;

		}

		//触发惯性旋转.

		StartCoroutine ("DampRotate");

	}



	/// <summary>
	/// Applies degrees per second scaled by deltaTime, decays by dampFactor each frame, and stops
	/// once the speed would fall to 0.1°/s or below.
	/// </summary>
	IEnumerator DampRotate ()

	{



		while (true) {

			//通过旋转来实现惯性旋转.

			this.transform.Rotate (Vector3.forward, angleSpeed * Time.deltaTime, Space.Self);

			//通过减速度来控制惯性旋转的速度.

			float next = angleSpeed - angleSpeed * dampFactor * Time.deltaTime;

			if (Mathf.Abs (next) > 0.1f) {

				angleSpeed = next;

				yield return 0;

			} else {

				break;

			}

		}

	}

}



/// <summary>
/// Serializable so Unity can show and save these fields in the inspector.
/// </summary>
[System.Serializable]

public class WizzardInfo
{

	public bool useIndicator;

	public int nextId;

	public int textId;

	public GameObject widget;

	public Vector2 offset;

	public int index;

}
