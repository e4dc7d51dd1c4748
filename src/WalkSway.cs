/*
 * Sways the object's local position along a figure-eight path to suggest walking. Awake subscribes
 * to the user Warrior's move and pose events, and each event calls CalcRatio to pick amplitude and
 * speed from the current action and pose; OnDestroy unsubscribes. Update advances a phase by the
 * speed and eases toward the resulting offset.
 */
using UnityEngine;

public class WalkSway : MonoBehaviour {

    public float lerpScale = 0.5f;

    //Position data
    private float _time;
    private float _waveRatio = 0.125f;
    private float _speedRatio = 1.0f;

    //Record trans cache
    private Transform cachedTrans;

    void Update () {
        _time += Time.deltaTime * _speedRatio;
        float XPos = _waveRatio * 0.04f * Mathf.Sin(_time);
        // Y runs at twice X's frequency with 0.75 of its amplitude, tracing a figure eight; while
        // running (ratio 1.0) the peaks are 0.04 and 0.03, at idle 0.005 and 0.00375.
        float  YPos = _waveRatio * 0.04f * Mathf.Sin(_time * 2) * 0.75f; 
        // Keeps z and eases x and y, so ratio changes glide rather than jump.
        cachedTrans.localPosition = Vector3.Lerp(cachedTrans.localPosition, new Vector3(XPos,YPos,cachedTrans.localPosition.z), (Time.deltaTime * lerpScale));
	}

    #region moveChange
    void Awake()
    {
        cachedTrans = transform;

        Warrior user = ClientManager.GetUser();
        if(user != null)
        {
            enabled = true;
            
            user.MoveChangeEvent += OnMoveStateChanged;
            user.PoseChangeEvent += OnPoseStateChanged;
        }

        // Overrides any value set in the inspector.
        lerpScale = 0.5f;
    }

    void OnDestroy()
    {
        Warrior user = ClientManager.GetUser();
        if (user != null)
        {
            user.MoveChangeEvent -= OnMoveStateChanged;
            user.PoseChangeEvent -= OnPoseStateChanged;
        }
    }
    void OnEnable()
    {
        // Refreshes the ratios each time the component is enabled.
        if (enabled)
            CalcRatio();
    }

    void OnMoveStateChanged(EAction action)
    {
        CalcRatio();
    }

    void OnPoseStateChanged(EPose pose)
    {
        CalcRatio();
    }

    void CalcRatio()
    {
        Warrior user = ClientManager.GetUser();

        if (user == null || !user.alive)
        {
            // With no user or a dead user, the sway stops; _speedRatio keeps its last value.
            _waveRatio = 0;
        }else
        {
            _waveRatio = 0.125f;
            _speedRatio = 1.0f;

            switch (user.action)
            {
                case EAction.Run:
                    _waveRatio = 1.0f;
                    _speedRatio = 5.5f;
                    break;
                case EAction.Walk:
                    _waveRatio = 0.25f;	
                    _speedRatio = 2f;
                    break;
                case EAction.Idle:
                    _waveRatio = 0.125f;
                    _speedRatio = 1f;
                    break;
                default:
                    break;
            }

            // Pose scales the action's amplitude: a crouched walk gives 0.25 × 0.5 = 0.125, and a
            // jump while running gives 1.5.
            switch (user.pose)
            {
                case EPose.Jump:
                    _waveRatio *= 1.5f;
                    break;
                case EPose.Stand:
                    _waveRatio *= 1;
                    break;
                case EPose.Crouch:
                    _waveRatio *= 0.5f;
                    break;
                default:
                    break;
            }
        }
    }	
    #endregion
}
