/*
 * The top bar of the battle HUD. Awake subscribes to six EventManager battle events and OnDestroy
 * removes them. The voice, view-player and zombie-change hooks are attached in OnEnable and
 * detached in OnDisable. Events update the diamond and star counters, the round scoreboard and the
 * energy bar, whose full state also drives a particle effect. In biochem mode the diamond and
 * energy bars stay hidden, and a human or zombie bar follows the viewed player. Pressing and
 * holding the voice button records a clip of at most ten seconds.
 */
using UnityEngine;
using System.Collections;
using client;
using System.Collections.Generic;

public class TopPanel : MonoBehaviour
{
	public GameObject bloodGemBar;
	public CountAnimation bloodGem = null;
	public CountAnimation star = null;
	public ScoreBoardMgr scoreBoardMgr = null;
	public EnergyBar mEnergyBar;
	public UIButton openRecord = null;
	public GameOption gameOption = null;
	public ParticleSystemController effectMoney = null;

	Energy lastEnergy;
	bool energySet = false;

	public UIButton recordVoice;
	public UILabel recordLength;
	public GameObject recordGo;

	public BioLevelBar humanBioBar;
	public BioLevelBar zombieBioBar;

	public void Awake()
	{
		EventManager.AddListener(BattleEvent.Data_User_Score,
								 onDataUserScore);
		EventManager.AddListener(BattleEvent.Data_User_Diamond,
								onDataUserDiamond);
		EventManager.AddListener(BattleEvent.Data_User_Power,
								onDataUserPower);
		EventManager.AddListener(BattleEvent.CountDown_Round,
								onCountDownRound);
		EventManager.AddListener(BattleEvent.Data_Score_Both,
								onBothScoreChange);
		EventManager.AddListener(BattleEvent.Data_Plus_Score,
								onDataPlusScore);

		HtmlEngineMgr.instance.fontFace = CsGlobalConfig.GetGameUISettings().FontFace;
		HtmlEngineMgr.instance.fontSize = CsGlobalConfig.GetGameUISettings().FontSize;

		UIEventListener.Get(openRecord.gameObject).onClick += onOpenRecord;
		UIEventListener.Get(recordVoice.gameObject).onPress += onRecoardVoice;

		bool isBiochmeMode = DataPool.IsBiochemMode;
		// Both bars are set once in Awake, so a mode change after that is not reflected.
		bloodGemBar.SetActive(!isBiochmeMode);
		mEnergyBar.gameObject.SetActive(!isBiochmeMode);
	}

	void OnCTalkIdFetched(bool isVoiceEnabled)
	{
		// The voice button appears only when voice is on, a hero exists and a room ID is known.
		// Every other case hides it. The passed flag itself is not read.
		if (GameOptions.VoiceOn && DataPool.HeroData != null)
		{
			var roomId = FightManager.CTalkRoomId;
			if (roomId != null)
			{
				GWPlugin.startVoiceChat(roomId, ThirdPartyDelegate.Instance.UserName, GsServer.Instance.serverId, UserManager.GetUserId());
				this.recordVoice.gameObject.SetActive(true);
				return;
			}
		}

		this.recordVoice.gameObject.SetActive(false);
	}

	public void Start()
	{
		bloodGem.SetText(0, false);
		star.SetText(0, false);
	}

	private void onDataUserScore(GameEvent evt)
	{
		star.valueToChange = (int)evt.data;
	}

	private void onDataUserDiamond(GameEvent evt)
	{
		bloodGem.valueToChange = (int)evt.data;
	}

	private void onDataUserPower(GameEvent evt)
	{
		Energy data = (Energy)evt.data;
		// An unforced mode-0 update with value 0 is ignored while the last energy was below its
		// maximum. Example: last 40/100, incoming 0 is dropped and the bar stays at 0.4. After
		// 100/100, the same zero passes and resets the bar.
		if (!data.force && energySet &&
			lastEnergy.value < lastEnergy.valuemax &&
			data.value == 0 && data.mode == 0)
			return;

		lastEnergy = data;
		energySet = true;
		// The division is done in float, so 40 of 100 gives 0.4 rather than integer 0.
		float p = lastEnergy.value / (float)lastEnergy.valuemax;
		mEnergyBar.SetPower(p, lastEnergy.mode, data.force);
		if (effectMoney != null)
		{
			if (lastEnergy.value >= lastEnergy.valuemax)
			{
				// The effect starts only when it is not already active, so repeated full updates
				// do not restart it or re-trigger the twinkle.
				if (!effectMoney.gameObject.activeSelf)
				{
					effectMoney.Play(false);
					mEnergyBar.Twinqle(true);
				}
			}
			else if (effectMoney.gameObject.activeSelf)
			{
				effectMoney.Stop(true);
				mEnergyBar.Twinqle(false);
			}
		}
	}

	public void OnEnable()
	{
		// The handler runs at once with the current setting, so the button is correct before
		// either delegate fires.
		OnCTalkIdFetched(GameOptions.VoiceOn);

		FightManager.VoiceConfigDelegate += this.OnCTalkIdFetched;
		GameOptions.VoiceConfigDelegate += this.OnCTalkIdFetched;
		GameUIFacade.onViewPlayer += this.ViewPlayer;

		// A full bar recorded before the panel was disabled restarts its effect on re-enable.
		if (energySet && effectMoney != null && lastEnergy.value >= lastEnergy.valuemax)
		{
			effectMoney.Play(true);
		}

		OnZombieChange();
		// ZombieChange is assigned rather than added to, so this panel replaces any previous
		// handler. OnDisable sets it back to null.
		BattleEvent.ZombieChange = OnZombieChange;
	}

	void ViewPlayer(int roleid)
	{
		bool isBiochemMode = DataPool.IsBiochemMode;
		if (isBiochemMode)
		{
			var zombie = DataPool.IsZombie(roleid);
			if (zombie)
			{
				humanBioBar.gameObject.SetActive(false);
				zombieBioBar.gameObject.SetActive(true);
			}
			else
			{
				zombieBioBar.gameObject.SetActive(false);
				humanBioBar.gameObject.SetActive(true);
			}
		}
		else
		{
			humanBioBar.gameObject.SetActive(false);
			zombieBioBar.gameObject.SetActive(false);
		}
	}

	void OnZombieChange()
	{
		ViewPlayer(DataPool.HeroID);
	}

	public void OnDisable()
	{
		BattleEvent.ZombieChange = null;
		FightManager.VoiceConfigDelegate -= this.OnCTalkIdFetched;
		GameOptions.VoiceConfigDelegate -= this.OnCTalkIdFetched;
		GameUIFacade.onViewPlayer -= this.ViewPlayer;
	}

	private void onCountDownRound(GameEvent evt)
	{
		scoreBoardMgr.data = evt.data;
		// The scoreboard data is stored even while hidden, and only rendered when the panel is
		// active. A later render then has the latest data.
		if (NGUITools.GetActive(gameObject))
			scoreBoardMgr.Render();
	}

	private void onBothScoreChange(GameEvent evt)
	{
		scoreBoardMgr.data = evt.data;
		if (NGUITools.GetActive(gameObject))
			scoreBoardMgr.Render();
	}

	private void onDataPlusScore(GameEvent e)
	{
		star.ValueChanged = (int)e.data;
		Status.ScoreRolling = false;
	}

	public void onOpenRecord(GameObject sender)
	{
		gameOption.Toggle();
	}

	public void onRecoardVoice(GameObject sender, bool state)
	{
		if (state)
		{
			// A press within one second of the last release is ignored, so no recording starts and
			// the recording UI stays hidden.
			if (Time.time - lastAudioRecordTime < 1)
				return;

			recordGo.SetActive(true);

			recordLength.text = "00";
			GWPlugin.startRecordVoice();
			this.StopCoroutine("WaitRecording");
			this.StartCoroutine("WaitRecording");
		}
		else
		{
			// Recording UI that is already hidden means there is nothing to stop: either the press
			// was ignored above, or WaitRecording already sent the ten-second clip.
			if (!recordGo.activeSelf)
				return;
			lastAudioRecordTime = Time.time;

			recordGo.SetActive(false);
			GWPlugin.stopRecordVoice();

			this.StopCoroutine("WaitRecording");
			// The spoken length is parsed from the label, which WaitRecording keeps between "00"
			// and "09".
			WarTalker.Voice(UserManager.GetUserId(), TextPool.Get(578, int.Parse(recordLength.text)));
		}
	}

	private float lastAudioRecordTime = 0;
	/// <summary>
	/// Ticks once a second. The label turns red after the seventh second, and the recording is
	/// ended and sent as 10 seconds after the tenth. Hiding recordGo at the end makes a later
	/// release do nothing.
	/// </summary>
	IEnumerator WaitRecording()
	{
		int num = 0;
		recordLength.color = Color.white;

		while (num < 7)
		{
			yield return new WaitForSeconds(1);
			num++;
			// Prefixing "0" is enough because num never goes past 9 inside these loops.
			recordLength.text = "0" + num;
		}

		recordLength.color = Color.red;

		while (num < 9)
		{
			yield return new WaitForSeconds(1);
			num++;
			recordLength.text = "0" + num;
		}

		yield return new WaitForSeconds(1);

		GWPlugin.stopRecordVoice();
		WarTalker.Voice(UserManager.GetUserId(), TextPool.Get(578, 10));

		recordGo.SetActive(false);
	}

	public  void OnDestroy()
	{
		EventManager.RemoveListener(BattleEvent.Data_User_Score,
								 onDataUserScore);
		EventManager.RemoveListener(BattleEvent.Data_User_Diamond,
								onDataUserDiamond);
		EventManager.RemoveListener(BattleEvent.Data_User_Power,
								onDataUserPower);
		EventManager.RemoveListener(BattleEvent.CountDown_Round,
								onCountDownRound);
		EventManager.RemoveListener(BattleEvent.Data_Score_Both,
								onBothScoreChange);
		EventManager.RemoveListener(BattleEvent.Data_Plus_Score,
								onDataPlusScore);
	}
}
