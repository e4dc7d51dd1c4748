/*
 * Drives a UISlider energy bar. SetPower either sets the value at once or starts a coroutine that
 * moves the slider toward it at a fixed rate, and Twinqle toggles the foreground's color tween.
 * Calls made before Start are dropped. Each animation takes a new applyIndex, so a newer SetPower
 * stops the older one.
 */
using System.Collections;
using UnityEngine;

public class EnergyBar : MonoBehaviour
{

    private UISlider mSlider;
    private TweenColor mTweenColor;
    public UISprite background;
    public UISprite foreground;
    [HideInInspector]
    public float energyValue = 0;
    private bool mStarted;

    private int applyIndex;

    public void Awake()
    {
        mSlider = gameObject.GetComponent<UISlider>();
        mTweenColor = foreground.GetComponent<TweenColor>();
        background = background.GetComponent<UISprite>();
        mTweenColor.enabled = false;
    }

    public void Start()
    {
        mStarted = true;
        UpdateDisplay(0, 1, false);
    }

    public void OnDisable()
    {
        StopAllCoroutines();
    }

    private void UpdateDisplay(float value, int mode, bool force)
    {
        // An inactive object cannot run coroutines, so the value is set directly, as it is with
        // force. Mode 0 waits 4 s and then moves at 0.25 per second. Mode 1 moves at once at 2 per
        // second. Any other mode does nothing.
        if (!gameObject.activeInHierarchy || force)
        {
            mSlider.sliderValue = value;
        }
        else
        {
            if (mode == 0)
            {
                StartCoroutine(applyChange(value, 4f, 0.25f));
            }
            else if (mode == 1)
            {
                StartCoroutine(applyChange(value, 0f, 2f));
            }
        }
    }

    IEnumerator applyChange(float value, float delay, float step)
    {
        int index = ++applyIndex;
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }
        float sub = value - mSlider.sliderValue;
        // loop is the time the move needs and is counted down by frame time. For example, moving
        // from 0.2 to 0.7 at 0.25 per second gives a loop of 2 seconds.
        float loop = Mathf.Abs(sub) / step;
        while (index == applyIndex && loop >= 0)
        {
            yield return 0;

            loop -= Time.deltaTime;
            if (sub > 0)
            {
                mSlider.sliderValue += step * Time.deltaTime;
            }
            else
            {
                mSlider.sliderValue -= step * Time.deltaTime;
            }
        }
        // Snapping to the exact value removes the overshoot left by per-frame steps, unless a
        // newer change took over.
        if (index == applyIndex)
        {
            mSlider.sliderValue = value;
        }
    }

    public void SetPower(float value, int mode, bool force)
    {
        if (mStarted)
        {
            UpdateDisplay(value, mode, force);
        }
    }

    public void Twinqle(bool twinqla)
    {
        if (twinqla)
        {
            mTweenColor.enabled = true;
        }
        else
        {
            mTweenColor.enabled = false;
            // Disabling the tween leaves the color where it stopped, so the color is restored to
            // white.
            mTweenColor.getWidget().color = Color.white;
        }
    }
}
