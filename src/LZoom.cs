/*
 * Scales an element by a two-finger pinch while its LElement is active, keeping the factor between
 * minLimit and maxLimit and saving it to LLayout under the title's Scale key. OnEnable loads the
 * stored scale and applies it. Update compares the finger distance with the previous frame's and
 * steps the scale by 0.025 per frame.
 */
using UnityEngine;

public class LZoom : MonoBehaviour
{
    [HideInInspector]
    public LTitle title;

    public float maxLimit = 5;
    public float minLimit = 0.2f;

    private Vector2 prevPos0 = Vector2.zero;
    private Vector2 prevPos1 = Vector2.zero;
    /// <summary>
    /// True once a previous pair of touch positions is stored. It is cleared whenever the pinch
    /// stops or the component is re-enabled, so the first frame of a new pinch only records
    /// positions.
    /// </summary>
    private bool prevValiding = false;

    private bool moved = false;
    private Vector3 mousePostion;
    [HideInInspector]
    public float scaling = 1;

    private LElement element;

    public LZoom()
    {

    }

    public void Awake()
    {
        element = gameObject.GetComponent<LElement>();
    }

    public void OnEnable()
    {
        prevValiding = false;
        scaling = LLayout.GetFloat(title, LKey.Scale);
        transform.localScale = new Vector3(scaling, scaling, 1);
    }

    public void Update()
    {
        if (element == null || !element.actived)
        {
            return;
        }
        if (Input.touchCount > 1 && (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved))
        {
            Vector2 pos0 = Input.GetTouch(0).position;
            Vector2 pos1 = Input.GetTouch(1).position;
            if (prevValiding)
            {
                // Only the direction counts, not the amount: any growth in distance adds 0.025 and
                // anything else subtracts it, so from 4.99 one step clamps to 5.
                if (Vector2.Distance(pos0, pos1) > Vector2.Distance(prevPos0, prevPos1))
                {
                    scaling = Mathf.Clamp(scaling + 0.025f, minLimit, maxLimit);
                    LLayout.SetFloat(title, LKey.Scale, scaling);
                }
                else
                {
                    scaling = Mathf.Clamp(scaling - 0.025f, minLimit, maxLimit);
                    LLayout.SetFloat(title, LKey.Scale, scaling);
                }
                this.transform.localScale = new Vector3(scaling, scaling, 1);
            }

            prevPos0 = pos0;
            prevPos1 = pos1;
            prevValiding = true;
        }
        else
        {
            prevValiding = false;
        }
    }
}
