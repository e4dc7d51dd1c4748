/*
 * Runs an offline fight round on the local client. Connect waits out a delay, then waits for the
 * guide and both UI panels to exist, plays the prepare animation and starts a timed round. The
 * round spawns the hero and the robots, gives them temporary invincibility and reports the result
 * when time runs out. Role records are kept in the static VirtualServer, visuals are driven
 * through ClientManager and the roster comes from OfflineData. Disabling the component resets this
 * state and cancels pending coroutines, and subclasses can tune the timings by overriding the
 * virtual properties.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FightServer : MonoBehaviour
{
	public bool TimeOut{get; protected set;}
 	/// <summary>
 	/// Awake sets this and OnDestroy clears it, so only the most recently awakened instance is
 	/// reachable.
 	/// </summary>
 	public static FightServer Instance{get; private set;}

	protected bool started = false;
	protected int serial = 0;
	protected float startTime;

	protected virtual void Awake()
	{
		FightServer.Instance = this;
	}
	
	protected void OnDestroy()
	{
		FightServer.Instance = null;
	}

	protected virtual void OnEnable()
	{

	}

	protected virtual void OnDisable()
	{
		this.ResetData();
		this.StopAllCoroutines();
	}

	/// <summary>
	/// Connect passes false and OnDisable passes the default true; the flag is only forwarded to
	/// VirtualServer.Clear.
	/// </summary>
	protected void ResetData(bool all = true)
	{
		this.started = false;
		this.TimeOut = false;
		this.serial = 0;

		VirtualServer.Clear(all);
	}

	public void Connect(float delay = 0)
	{
		this.ResetData(false);
		// Cancels any pending connection or round, so calling Connect again restarts the sequence
		// instead of running two at once.
		this.StopAllCoroutines();
		this.StartCoroutine(this.Connection(delay));
	}

	protected virtual IEnumerator Connection(float delay)
	{
		yield return new WaitForSeconds(delay);

		this.startTime = Time.time;
		// Polls once per fixed update until the guide has finished and both panels exist.
		while(!AGreenGuider.IsDone || StatePanel.Instance == null || BattlePanel.Instance == null)
		{
			yield return new WaitForFixedUpdate();
		}
		ClientManager.Prepare();
		ClientManager.RoundPrepare();
		yield return new WaitForSeconds(ClientManager.PrapareAnimLength);

		// ChooseEquip may already have started a round during the prepare animation, and this
		// guard stops a second StartRound.
		if(!this.started)
		{
			this.started = true;
			this.StartCoroutine(this.StartRound(false));
		}
	}

	protected virtual IEnumerator StartRound(bool update)
	{
		this.BornAll();

		// The update flag is true only when ChooseEquip starts the round, which adds a three
		// second countdown first.
		if(update)
		{
			BattlePanel.Instance.Countdown(3);
			yield return new WaitForSeconds(3f);
		}

		var durate = this.RoundTime;
		ClientManager.RoundStart(durate);
		
		// Spawns set invincibility without a timer, and this clears it for hero 10000 and every
		// robot after InvincibleTime seconds.
		this.StartCoroutine(this.AllNonInvincible(this.InvincibleTime));

		yield return new WaitForSeconds(durate);
		// With the default RoundTime the round ends after 900 seconds.
		this.TimeOut = true;
		this.started = false;

		VirtualServer.SynResult();
	}

	public void ChooseEquip(int group, int actorid)
	{
		OfflineData.UserEquipId = group;
		OfflineData.UserModelId = actorid;

		if(!this.enabled)
			return;
		
		if(!this.started)
		{
			this.started = true;
			this.StartCoroutine(this.StartRound(true));
		}
		else
		{
			// While a round is running this respawns hero 10000, and BornPlayer skips the respawn
			// if the hero is alive.
			this.BornPlayer(10000);
		}
	}

	public virtual void Result(int winside)
	{
		ClientManager.FightResult(winside);
	}

	public void Stop()
	{
		this.StopAllCoroutines();
		this.enabled = false;
	}

	protected void BornAll()
	{
		if(!this.enabled)
			return;

		this.StartCoroutine(this.BornAllAsync());
	}
	private IEnumerator BornAllAsync()
	{
		var polices = OfflineData.GetPolices();
		var terrists = OfflineData.GetTerrists();
		var policePoints = Util.RandomArray(Level.Instance.PolicePointCount, polices.Count);
		var terristPoints = Util.RandomArray(Level.Instance.TerristPointCount, terrists.Count);

		var indexPolice = 0;
		// The hero takes the first point on its side, and robots take the following points in
		// dictionary order.
		var indexTerrist = 0;
		yield return this.StartCoroutine(this.BornHeroAsync(10000, 
		                      		(OfflineData.UserSide == 1 ? policePoints[indexPolice++] : terristPoints[indexTerrist++])));
		yield return 0;

		// Values are copied first because the dictionary could change during the yields.
		// BornRobotAsync then checks ContainsValue so that robots removed in the meantime are
		// skipped.
		var robotArray = new RobotData[OfflineData.robots.Count];
		var index = 0;
		foreach(var kvp in OfflineData.robots)
			robotArray[index++] = kvp.Value;

		foreach(var robot in robotArray)
		{
			if(robot == null)
				continue;
			yield return this.StartCoroutine(this.BornRobotAsync(robot, 
		                      		robot.side == 1 ? policePoints[indexPolice++] : terristPoints[indexTerrist++]));
		}

		yield return 0;
	}

	// 等待复活
	public virtual void WaitRelive(int roleid)
	{
		if(!this.enabled)
			return;

		if(client.DataPool.IsHero(roleid))
		{
			// A hero only shows the wait, and comes back only when HasRelive is set. A robot also
			// needs RebornTime above zero.
			ClientManager.WaitRelive(RebornTime);
			if(this.HasRelive)
				this.StartCoroutine(this.DelayPrepare(roleid, RebornTime));
		}
		else
		{
			if(this.HasRelive && RebornTime > 0)
				this.StartCoroutine(this.DelayBorn(roleid, RebornTime));
		}
	}

	// 延时复活
	public virtual void ReBorn(int roleid)
	{
		if(!this.enabled)
			return;

		this.StartCoroutine(this.DelayPrepare(roleid, 0));
	}

	//随时加入怪
	public void BornAnyTime(RobotData data)
	{
		this.BornRobot(data, -1);
	}

	//随时删除怪
	public PlayerRecord RemoveAnyTime(int side)
	{
		var players = VirtualServer.GetPlayers(side);
		// Scans from the end and removes only the last robot on that side. It returns null if that
		// side has no robot.
		for(var i = players.Length - 1; i >= 0; i--)
		{
			var player = players[i];
			if(client.DataPool.IsRobot(player.roleid))
			{
				ClientManager.Die(player.roleid);
				VirtualServer.Remove(player.roleid);
				return player;
			}
		}
		return null;
	}

	/// <summary>
	/// Each DelayPrepare takes a ticket, and only the latest ticket may respawn. For example,
	/// WaitRelive takes ticket 1 and waits 10 s, then ReBorn at 2 s takes ticket 2. At 10 s ticket
	/// 1 no longer matches, so the hero respawns only once.
	/// </summary>
	private int prepareIndex = 0;
	private IEnumerator DelayPrepare(int roleid, float delay)
	{
		var indexPrepare = ++this.prepareIndex;
		yield return new WaitForSeconds(delay);
		if(indexPrepare == this.prepareIndex)
		{
			while(!AGreenGuider.IsDone)
			{
				yield return 0;
			}
			ClientManager.Prepare();
			yield return new WaitForSeconds(ClientManager.PrapareAnimLength);
			// Checked again because another call may have taken a newer ticket during the
			// animation.
			if(indexPrepare == this.prepareIndex)
			{
				this.BornPlayer(roleid);
			}
		}
	}
	
	private IEnumerator DelayBorn(int roleid, float delay)
	{
		yield return new WaitForSeconds(delay);
		this.BornPlayer(roleid);
	}

	private void BornPlayer(int roleid)
	{
		if(client.DataPool.IsAlive(roleid))
			return;
		if(client.DataPool.IsHero(roleid))
		{
			BornHero(roleid, -1);
		}
		else
		{
			BornRobot(OfflineData.GetRobot(roleid), -1);
		}
	}

	//出生
	protected void BornHero(int roleid, int posid)
	{
		if(!this.enabled)
			return;
		var bdata = ClientManager.BornHero(posid);
		VirtualServer.Add(bdata);

		// Hero invincibility is stretched by ChipTimeAcc percent, so 5 s with 20 gives 6 s. The
		// int cast truncates, so 30 gives 6.5 and then 6.
		this.StartCoroutine(Invincible(roleid, (int)(this.InvincibleTime*(1 + TalentManager.ChipTimeAcc*0.01f))));
	}
	protected IEnumerator BornHeroAsync(int roleid, int posid)
	{
		var bdata = ClientManager.BornHero(posid);
		VirtualServer.Add(bdata);

		yield return this.StartCoroutine(Invincible(roleid, (int)(this.InvincibleTime*(1 + TalentManager.ChipTimeAcc*0.01f)), false));
	}

	protected void BornRobot(RobotData robot, int posid)
	{
		if(!this.enabled)
			return;
		if(robot == null)
			return;

		var bdata = ClientManager.BornRobot(robot, posid);
		VirtualServer.Add(bdata);

		this.StartCoroutine(Invincible(robot.roleid, this.InvincibleTime));
	}
	protected IEnumerator BornRobotAsync(RobotData robot, int posid)
	{
		if(!this.enabled || robot == null)
			yield break;

		if(OfflineData.robots.ContainsValue(robot))
		{
			var bdata = ClientManager.BornRobot(robot, posid);
			VirtualServer.Add(bdata);
			yield return this.StartCoroutine(Invincible(robot.roleid, this.InvincibleTime, false));
		}
	}

	protected IEnumerator Invincible(int roleid, int duration, bool autoDest = true)
	{
		this.AvoidDamage(roleid, duration);
		// With autoDest false or a duration of zero or less the flag stays as set, and it is
		// cleared later by a call with -1.
		if(autoDest && duration > 0)
		{
			yield return new WaitForSeconds(duration);
			this.AvoidDamage(roleid, -1);
		}
	}

	protected void AvoidDamage(int roleid, int duration)
	{
		var record = VirtualServer.Get(roleid);
		if(record != null)
		{
			// Only a positive duration marks the record invincible, so -1 clears it.
			record.invincible = duration > 0;
			ClientManager.AvoidDamage(roleid, duration);
		}
	}

	protected IEnumerator AllNonInvincible(float delay)
	{
		yield return new WaitForSeconds(delay);

		this.AvoidDamage(10000, -1);
		var robotArray = OfflineData.robots.Values;
		foreach(var robot in robotArray)
		{
			this.AvoidDamage(robot.roleid, -1);
		}
	}

	public void RoleQuit(int roleid)
	{
		ClientManager.RoleQuit(roleid);
		this.Stop();
	}

	public int Serial
	{
		get
		{
			// Post-increment, so the first read after a reset returns 0.
			return serial++;
		}
	}
	
	/// <summary>
	/// Durations are in seconds, and subclasses override these to change the rules of the mode.
	/// </summary>
	protected virtual int RoundTime
	{
		get
		{
			return 900;
		}
	}
	
	protected virtual int RebornTime
	{
		get
		{
			return 10;
		}
	}
	
	protected virtual int InvincibleTime
	{
		get
		{
			return 5;
		}
	}

	protected virtual bool HasRelive
	{
		get
		{
			return client.DataPool.HasRelive;
		}
	}

	public virtual int WinKillCount
	{
		get
		{
			return 40;
		}
	}
	
	public virtual int WinRoundCount
	{
		get
		{
			return 1;
		}
	}

	public virtual float DamageRate
	{
		get
		{
			return 1f;
		}
	}
}
