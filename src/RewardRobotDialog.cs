/*
 * Shows the results of a robot level, read from the static RobotLevelData: a win or defeat icon, a
 * score count-up, a sorted player record list with an MVP mark, and first-win reward text.
 * OnEnable builds everything and records the show time, and the close button ignores clicks for
 * one second after that. The particle effect plays only once the record list has finished
 * rendering. OnDisable stops pending coroutines and hides the effect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using com.syvanex.data;
using com.syvanex.fight;

public class RewardRobotDialog : Dialog
{
    public GameObject firstWin;
    public CountAnimation labelScore;
    public UILabel labelFirstWin;
    public UILabel labelLevel;
    public GameObject background;
    public GameObject close;
    public UISprite resultIcon;
    public ParticleSystemController effects;
    public GameObject effectPosProvider;

    private BattleRecordListMgr recordListMgr;
    private float showTime;

    public RewardRobotDialog()
	{
        // Starting at MaxValue makes OnClose ignore clicks until OnEnable records the real time,
        // because Time.time < MaxValue + 1 always holds.
        showTime = float.MaxValue;
    }

	#region Unity callbacks

	public override void Awake() 
	{
        recordListMgr = NGUITools.GetInChild<BattleRecordListMgr>(gameObject);

        UIEventListener.Get(close).onClick += OnClose;
    }

	public override void OnEnable()
	{
        base.OnEnable();

        showTime = Time.time;

        resultIcon.spriteName = RobotLevelData.IsMyWin ? "Icon_Victory" : "Icon_Defeat";

        StartCoroutine(RenderScore(RobotLevelData.Score));

        List<PlayerResult> results = RobotLevelData.Results;

        // With no results the list stays unfilled and no effect plays, because the effect is
        // started only from RenderRecordList.
        if (results.Count > 0)
        {
            BattleRecordItemData[] items = new BattleRecordItemData[results.Count];
            for (int i = 0; i < results.Count; i++)
            {
                BattleRecordItemData item = new BattleRecordItemData
                {
                    roleid = results[i].roleid,
                    playerName = results[i].name,
                    head = results[i].head,
                    deaths = results[i].deads,
                    kills = results[i].kills,
                    rank = results[i].rank,
                    score = results[i].score,
                    side = results[i].side,
                    star = results[i].stars
                };

                items[i] = item;
            }

            // The items are sorted with the shared comparer before JudgeMVP receives the same
            // array.
            Array.Sort(items, BattleRecordItemComparer.instance);

            BattleRecordItemComparer.instance.JudgeMVP(items);

            recordListMgr.SetDataSouce(items);

            StartCoroutine(RenderRecordList());
        }

        RenderFirstWin(
            RobotLevelData.RewardID,
            RobotLevelData.Gold,
            RobotLevelData.Honor,
            RobotLevelData.Gem,
            RobotLevelData.Exp);
    }

	public override void OnDisable()
	{
        base.OnDisable();

        StopAllCoroutines();

		if (effects != null)
		{
            effects.gameObject.SetActive(false);
		}
    }

	#endregion

	#region Tasks

	IEnumerator RenderScore(int scores) 
	{
		yield return 0;

		labelScore.startValue = 0;
		labelScore.valueToChange = scores;
	}

	IEnumerator RenderRecordList()
	{
		yield return StartCoroutine(recordListMgr.RenderTask());

        if (effects != null && effectPosProvider != null)
        {
            if (!effects.gameObject.activeInHierarchy)
            {
                effects.gameObject.SetActive(true);
            }

            effects.Play(effectPosProvider.transform.position, false);
        }
	}

	#endregion

	private void RenderFirstWin(int levelid, int gold, int honor, int gem, int exp) 
	{
		// The block shows when any of gold, honor or gem is positive; exp alone does not show it.
		// Gold takes priority over honor, and honor over gem. For example, gold 0, honor 50 and
		// gem 10 format text 301 with 50 and concept 2.
		bool firstWinHandled = gold > 0 || honor > 0 || gem > 0;
		firstWin.SetActive(firstWinHandled);

		if (firstWinHandled)
		{
            if (gold > 0)
            {
                labelFirstWin.text = TextPool.Get(301, new object[] { levelid, gold, TextPool.GetConcept(1), exp });
            }
            else if (honor > 0)
            {
                labelFirstWin.text = TextPool.Get(301, new object[] { levelid, honor, TextPool.GetConcept(2), exp });
            }
            else if (gem > 0)
            {
				labelFirstWin.text = TextPool.Get(301, new object[] { levelid, gem, TextPool.GetConcept(3), exp });
            }
            else
            {
                labelFirstWin.text = string.Empty;
            }

            // Looks up the AI level at levelid + 1; if no such level exists, the level label is
            // left empty.
            AILevel aiLevel = RobotConfigs.Instance.GetAILevel(levelid + 1);
            labelLevel.text = aiLevel == null ? string.Empty : TextPool.Get(315, new object[] { aiLevel.id, aiLevel.name });

			// The first-win block shrinks from three times its size to normal over 0.5 seconds.
			TweenScale.Begin(firstWin, 0.5f, Vector3.one * 3f, Vector3.one);
		}
	}

	private void OnClose(GameObject go)
	{
        // For example, if the dialog opened at 10.0, clicks before 11.0 are ignored.
        if (Time.time < showTime + 1.0f)
        {
            return;
        }
        DialogMgr.Hide(this);
		UserManager.TrytTriggerWeaponInstrument();
	}
}
