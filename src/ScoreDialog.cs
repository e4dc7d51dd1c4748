/*
 * Shows the fire range result screen. OnEnable fills the texts from RangeLevelData.Reward and
 * FireRange, then starts StartAnimaton. StartAnimaton reveals the labels one after another with
 * scale and fade tweens, then plays an effect at the high score. Either a list of reward lines or
 * a reminder label is shown. Clicking either background closes the dialog, but only from one
 * second after it was shown.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using com.syvanex.data;
using UnityEngine;

public class ScoreDialog : Dialog 
{
    public GameObject bg1;
    public GameObject bg2;

    public UILabel title;
    public UILabel highScore;
    public UILabel breaks;
    public UILabel hitRate;
    public UILabel crazes;
    public UILabel backTip;
    public UILabel reward;
    public UILabel remind;

    public GameObject refreshRecord;
    public ParticleSystemController effect;

    /// <summary>
    /// Stays at MaxValue until OnEnable sets it, so OnClose blocks closing before the first show.
    /// </summary>
    float showTime = float.MaxValue;

    IEnumerator StartAnimaton()
    {
        // Every label starts at scale zero and alpha zero, so it stays hidden until its own tween
        // begins.
        highScore.transform.localScale =
        title.transform.localScale = breaks.transform.localScale
            = hitRate.transform.localScale = crazes.transform.localScale = Vector3.zero;

        highScore.alpha = title.alpha = breaks.alpha = hitRate.alpha = crazes.alpha = 0;
		
		// Title and high score shrink from 48 to 24, and the three stat labels shrink from 80 to
		// 30. Waits of 0.7 and 0.5 seconds stagger them.
		Vector3 from = new Vector3(48f, 48f, 48f);
		Vector3 to = new Vector3(24f, 24f, 24f);

		TweenScale.Begin(title.gameObject, 0.5f, from, to);
        TweenAlpha.Begin(title.gameObject, 0.5f, 0f, 1f);
        yield return new WaitForSeconds(0.7f);

        TweenScale.Begin(highScore.gameObject, 0.5f, from, to);
        TweenAlpha.Begin(highScore.gameObject, 0.5f, 0f, 1f);
        yield return new WaitForSeconds(0.7f);

		from = new Vector3(80f, 80f, 80f);
		to = new Vector3(30f, 30f, 30f);
        TweenScale.Begin(breaks.gameObject, 0.5f, from, to);
        TweenAlpha.Begin(breaks.gameObject, 0.5f, 0f, 1f);
        yield return new WaitForSeconds(0.5f);

        TweenScale.Begin(hitRate.gameObject, 0.5f, from, to);
        TweenAlpha.Begin(hitRate.gameObject, 0.5f, 0f, 1f);
        yield return new WaitForSeconds(0.5f);
        
        TweenScale.Begin(crazes.gameObject, 0.5f, from, to);
        TweenAlpha.Begin(crazes.gameObject, 0.5f, 0f, 1f);
        yield return new WaitForSeconds(0.5f);
        
		effect.Play(highScore.transform.position);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Awake also hides remind, and OnEnable decides again whether it shows.
        remind.gameObject.SetActive(false);
        if (effect != null)
            effect.gameObject.SetActive(false);
    }

    public override void Awake() 
    {
        UIEventListener.Get(bg1.gameObject).onClick += OnClose;
        UIEventListener.Get(bg2.gameObject).onClick += OnClose;
        remind.gameObject.SetActive(false);
    }

    public override void OnEnable() 
    {
        base.OnEnable();

        var reward_prototype = RangeLevelData.Reward;
        int scores = FireRange.Score;

        refreshRecord.SetActive(reward_prototype.score > scores);

        title.text = TextPool.Get(294, reward_prototype.score);
        // Shows the larger of the stored score and this run's score: a stored 500 and a run of 620
        // show 620.
        highScore.text = TextPool.Get(295, reward_prototype.score <= scores ? scores : reward_prototype.score);

        breaks.text = FireRange.breaks.ToString();
        hitRate.text = FireRange.hitRate;
        crazes.text = FireRange.crazes.ToString();
        backTip.text = TextPool.Get(296);

        // The reward list needs 0 < levelfrom <= levelto. For example, 2 and 4 give three lines,
        // for rewards 2, 3 and 4, joined by newlines with none after the last.
        if (0 < reward_prototype.levelfrom && reward_prototype.levelfrom <= reward_prototype.levelto)
        {
            reward.gameObject.SetActive(true);
            remind.gameObject.SetActive(false);

            StringBuilder sb = new StringBuilder();

            for (int i = reward_prototype.levelfrom; i <= reward_prototype.levelto; ++i)
            {
                TargetReward detail = RangeConfigs.Instance.GetReward(i);
                sb.Append(TextPool.Get(298, detail.score, detail.rewardEXP, detail.rewardGold, detail.rewardBloodGem));
                
                if (i < reward_prototype.levelto)
                {
                    sb.Append("\n");
                }
            }

            reward.text = sb.ToString();
        }
        else
        {
            remind.gameObject.SetActive(true);
            reward.gameObject.SetActive(false);

            // In this case the score of the next goal is shown, or text 299 if no reward exists
            // for nextgoal.
            TargetReward detail = RangeConfigs.Instance.GetReward(reward_prototype.nextgoal);
            if (detail != null)
            {
                remind.text = TextPool.Get(297, detail.score);
            }
            else
            {
                remind.text = TextPool.Get(299);
            }
        }

        FireRange.Backup();

        showTime = Time.time;

        StartCoroutine(StartAnimaton());
    }

    private void OnClose(GameObject go) {
        if (Time.time < showTime + 1.0f)
        {
            return;
        }
        DialogMgr.Hide(this);
    }
}
