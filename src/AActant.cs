/*
 * Runs a timed lifecycle for an actor. Startup raises a flag and calls Enter. Each FixedUpdate
 * then advances an elapsed timer and moves through the Perform, Leave and Expire phases, using the
 * inTime, outTime and lifeTime that subclasses supply. Once hp is no longer positive, the next
 * tick plays the effect, audio and impact hooks and expires the actor. Expiring removes its roleid
 * from RangeServer and destroys the game object. The base Perform and Leave set the flags that
 * keep those phases from repeating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class AActant : Antiknock
{
	private bool startup = false;
	private float elapse = 0.0f;
	private bool performing = false;
	private bool leaving = false;

	#region Properties

	public int posid
	{
		get;
		set;
	}

	public virtual int hpBuff
	{
		get 
		{ 
			return 0; 
		}
	}

	public virtual int ammoBuff
	{
		get 
		{
			return 0; 
		}
	}

	public virtual int timeBuff
	{
		get
		{
			return 0;
		}
	}

	public virtual int gunGain
	{
		get
		{
			// Random.Range with int arguments excludes the upper bound, so with three ids the
			// index is 0, 1 or 2; an empty list yields 0.
			return (this.gunids.Count <= 0) ? 0 : this.gunids[UnityEngine.Random.Range(0, this.gunids.Count)];
		}
	}

	public abstract int score
	{
		get;
	}

	public override bool alive
	{
		get
		{
			return this.hp > 0;
		}
	}

	public abstract int state
	{
		get;
	}

	protected abstract float lifeTime
	{
		get;
	}

	protected abstract float inTime
	{
		get;
	}

	protected abstract float outTime
	{
		get;
	}

	protected virtual int explodeScope
	{
		get
		{
			return 0;
		}
	}

	protected virtual int flareTime
	{
		get
		{
			return 0;
		}
	}

	protected virtual int audioid
	{
		get
		{
			return 0;
		}
	}

	protected virtual int effectid
	{
		get
		{
			return 0;
		}
	}

	protected virtual IList<int> gunids
	{
		get
		{
			return null;
		}
	}

	#endregion Properties

	#region MonoBehaviour APIs

	protected void FixedUpdate()
	{
        if (!this.startup)
        {
            return;
        }

		// Death is checked before the timer advances, so an actor killed mid-life expires on the
		// very next tick whatever its phase.
		if (!this.alive)
		{
			Effects();
			Audios();
			Impact();
			Expire();
			return;
		}
		this.elapse += Time.deltaTime;

		// Expiry is tested first, then the leave window, then performing. With lifeTime 10,
		// outTime 2 and inTime 1: at 1s Perform gets 7, at 8s Leave gets 2, and at 10s the actor
		// expires.
		if (this.elapse >= this.lifeTime)
		{
			this.Expire();
		}
		else if (this.elapse >= this.lifeTime - this.outTime && !this.leaving)
		{
			this.Leave(lifeTime - this.elapse);
		}
		else if (this.elapse >= this.inTime && !this.performing && !this.leaving)
		{
			this.Perform(lifeTime - this.elapse - this.outTime);
		}
	}

    #endregion MonoBehaviour APIs


    #region Public APIs

    public void Startup()
    {
        startup = true;
        this.elapse = 0.0f;
        this.Enter(inTime);
    }

	public void Dispose()
	{
        this.StopAllCoroutines();
        UnityEngine.GameObject.Destroy(this.gameObject);
	}

	public void Away()
	{
		// Jumps into the middle of the leave window. With lifeTime 10 and outTime 2 elapse becomes
		// 9, so the next tick calls Leave with about 1 second left, unless the actor is already
		// leaving.
		this.elapse = this.lifeTime - this.outTime * 0.5f;
	}

    #endregion Public APIs

    #region Protected Methods

	protected virtual void Enter(float time)
    {

    }

	protected virtual void Leave(float time)
    {
        this.leaving = true;
        // Stops every coroutine on this behaviour, ending anything Enter or Perform started.
        this.StopAllCoroutines();
    }
	protected virtual void Perform(float time)
    {
        this.performing = true;
    }
	protected virtual void Expire()
	{
		RangeServer.Instance.Remove(this.roleid);
		this.Dispose();
	}

	protected virtual void Effects()
	{
		string _path = EffectConfigs.Instance.GetFightEffect(effectid);
		// An effect id with no configured path simply produces no effect.
		if (string.IsNullOrEmpty(_path))
		{
			return;
		}
		GameObject _prototype = ACache.GetPrototype(_path);
		UnityEngine.GameObject.Instantiate(_prototype, trans.position, Quaternion.identity);
	}

	protected virtual void Audios()
	{
		var audio = AudioTools.FromAudio(audioid);
		if (audio != null && audio.clip != null)
		{
			AudioManager.PlayAudio( audio.clip, trans.position, audio.volume, true);
		}
	}

	protected virtual void Impact()
    {
    }

    #endregion Protected Methods
}
