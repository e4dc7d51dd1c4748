/*
 * Fills a slider and a percentage label over a set number of seconds. Each Setup resets the bar
 * and starts a new coroutine, and a shared counter lets the newest Setup make older coroutines end
 * on their next check without stopping them directly.
 */
using System.Collections;
using UnityEngine;

public class BombProgress : MonoBehaviour
{
    public UILabel labelProgress;
    private UISlider slider;
    private int duration;
    private float setupTime;
    private string textFormat;
    private int applyIndex;

    public void Awake()
    {
        slider = this.gameObject.GetComponent<UISlider>();
    }

    public void Setup(int mode, int time)
    {
        duration = time;
        setupTime = Time.time;
        textFormat = TextPool.Get(mode == 1 ? 1016 : 1017);
        slider.sliderValue = 0f;
        labelProgress.text = string.Format(textFormat, 0);

        StartCoroutine(ApplyChange());
    }

    private IEnumerator ApplyChange()
    {
        int index = ++applyIndex; // 每次设置时累积
        float durationTime = setupTime + duration;
        while (index == applyIndex && Time.time < durationTime)
        {
            // Example: a duration of 4 with 1 second elapsed gives pos 0.25, and the label shows
            // 25.
            float pos = (Time.time - setupTime)/duration;
            slider.sliderValue = pos;
            labelProgress.text = string.Format(textFormat, (int)(pos*100));

            // Advances once per physics step rather than once per rendered frame.
            yield return new WaitForFixedUpdate();
        }
        if (index == applyIndex) // 没被覆盖掉，那么这个数字就是完成状态
        {
            labelProgress.text = string.Format(textFormat, 99); // 不要加1
        }
    }
}
