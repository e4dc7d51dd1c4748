/*
 * Loads a throwable model onto the holder's weapon bone, then releases it as a physics body during
 * a timed fire sequence. Synch copies tuning from launcher data. TakeIn starts the asynchronous
 * load and waits until the model exists, then may fire or prepare at once according to user flags.
 * FireTask prepares if needed, reports the throw, waits launchTime, then Launch unparents the
 * model, sets its velocity and clears the held references through Prepare(false). Afterwards the
 * weapon either reloads via TakeIn, when EquipLimit is 3, or switches back to the previous weapon.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.gclient;

public class ALauncher : AWeapon {
	public float shootFreq;
	public float launchTime;
	public float launchSpeed;//t/s
	public float boostY;
	public Transform feedTrans;
	
	protected float fillTime;//full load up time
	/// <summary>
	/// When nonzero, SetAmmo makes this the ammo id.
	/// </summary>
	protected int missile;	// super weapon
	/// <summary>
	/// Scales take, wait, fire and launch durations: grenader gets 0.75, so takeTime 2 becomes 1.5
	/// s.
	/// </summary>
	protected float rate = 1F;
	
	/// <summary>
	/// Set from fillTime in Synch; extra wait after the fire animation before reload or switch.
	/// </summary>
	protected float fireIdle;//after shoot prepare immediately;0->Load while idle==after Load up 
	private AGunAudio launchAudio;
	private GameObject cachedGrenade;
	private AProjectile projectile;
	private bool grenader = true;
	private com.syvanex.data.Launcher launcher;
	/// <summary>
	/// Load generation counter: only the newest LoadProjectile call instantiates its model.
	/// </summary>
	private int projectileIndex = 1;
	private Transform cachedCameraTrans;
	/// <summary>
	/// Negative means the wait duration has not been read yet.
	/// </summary>
	protected float _waitTime = -1F;
	
	override protected void Synch(int id) {
		base.Synch(id);
		
		launcher  = GameData.instance.GetLauncher(id);
		actType   = launcher.actType;
		shootType = Sound.Xbow;//xbow action
		
		shootFreq = launcher.shootFreq;
		launchTime = launcher.launchTime;
		launchSpeed = launcher.launchSpeed;
		
		fillTime  = launcher.fillTime;
		missile  = launcher.missile;
		boostY = launcher.boostY;
		fireIdle  = launcher.fillTime;
		launchAudio = AGunAudio.GetGunAudio(id);
		grenader = Judger.IsGrenader(id);
		rate = grenader?0.75F:1F;
	}
	override protected void SetAmmo(int idammo, int reserve = -1, int inClip = -1) {
		base.SetAmmo(idammo, reserve, inClip);
		// Applied after the base call, so a missile launcher always uses its missile id and a 0.1
		// s launch delay.
		if (missile != 0) {
			ammoid = missile;
			launchTime = 0.1F;
		}
	}
	
	override protected IEnumerator TakeIn() {
		TakeIning = true;
		// Loading starts before the animation so the model may be ready when the wait ends.
		Feed();
		// Either flag skips the take-in animation and its wait.
		bool fired = (client.data.UserData.LaunchPreFired||client.data.UserData.PreparePreStart);
		if (!fired) {
			float time = takeTime*rate;
			WeaponAnimator.TakeIn(time);
			PlayAudio(launchAudio.TakeAudio, true);
			yield return new WaitForSeconds(time);
		}
		if (warrior.isUser) {
			// Polls each physics step until LoadProjectile has instantiated the model.
			while (cachedGrenade==null)
				yield return new WaitForFixedUpdate();
			
			if (client.data.UserData.LaunchPreFired)
				StartCoroutine(FireTask());
			else if (client.data.UserData.PreparePreStart) {
				Prepare(true);
				// Cleared so the prepare-on-start happens once; LaunchPreFired is cleared in
				// FireTask instead.
				client.data.UserData.PreparePreStart = false;
			}
		}
		TakeIning = false;
	}

	override protected IEnumerator FireTask() {
		Firing = true;
		// A fire without a prior Prepare call prepares here and waits out the wait animation.
		if (!PrepareEnabled) {
			Prepare(true);
			yield return new WaitForSeconds(waitTime*rate);
		}
		
		// With nothing loaded the throw is skipped and only Firing is reset.
		if (cachedGrenade!=null && projectile!=null) {
			projectile.serial = serial;
			ProjectileLogger.Push(projectile);
			warrior.ThrowGrenade(LaunchPos, LaunchSpeed, ammoid);
			float duration = fireTime*rate;
			WeaponAnimator.Fire(WrapMode.ClampForever, duration);	//shoot animation control
			// True when ammo was reported as spent, which happens only outside infinite mode.
			bool infinite = AmmoReduced();
			
			float start = Time.time;
			yield return new WaitForSeconds(launchTime*rate);//throwing
			Launch();
			// Remaining fire animation after the launch wait: duration 1.0 and launch wait 0.4
			// leave about 0.6 s; a negative result skips the wait.
			float diff = duration + start - Time.time;
			if (diff >= 0)
				yield return new WaitForSeconds(diff);
			if (fireIdle>0)
				yield return new WaitForSeconds(fireIdle);
				
			if (warrior.alive) {
				client.data.UserData.LaunchPreFired = false;
				if (IsInfinite) {
					// Total delay before the next model is fireIdle plus fillTime.
					yield return new WaitForSeconds(fillTime);	 // missile renew interval
					StartCoroutine(TakeIn());
				} else {
					Retrieve(!infinite);
				}
			}
		} 
		Firing = false;
	}

	override protected IEnumerator OneShot() {
		yield return StartCoroutine (FireTask ());
	}
	
	public override bool HasPrepare { get { return true; } }
	
	public override void Prepare(bool enable, bool acc = false) {
		// Acts only on a change, so repeated calls with the same value do nothing.
		if (PrepareEnabled != enable) {	
			PrepareEnabled = enable;	//making for next FireTask
			operating = enable;
			
			if (enable && warrior.alive) {
				WeaponAnimator.Prepare(waitTime*rate);
				if (projectile!=null) {//grenader,guard laser
					projectile.Prepare();
				}
			} else {
				// Dropping the references makes the next FireTask skip its throw until TakeIn
				// loads a new model.
				projectile = null;
				cachedGrenade = null;
			}
		}
	}
	
	public override float ShootFreq {
		get {
			return shootFreq;
		}
	}
	
	void Feed() {
		Item feed = GameData.instance.getItem(ammoid);
		if (feed != null)
			StartCoroutine(LoadProjectile(feed.resource, feed.tex));
	}
	
	void Launch() {
		//transform
		if (cachedGrenade!=null && projectile!=null) {
			// Layer 9 is set while held for the user; this one applies once released.
			if (warrior.isUser) NGUITools.SetLayer(cachedGrenade, 17);
			// Unparented before physics is enabled so the bone no longer moves it.
			cachedGrenade.transform.parent = null;
			Rigidbody rb = cachedGrenade.rigidbody;
			rb.isKinematic = false;
			rb.velocity = LaunchSpeed;
			rb.transform.position = LaunchPos;
			projectile.Trigger();
			client.AudioEffects.AudioExtra(warrior.Property,"Grenade",warrior.gameObject);
			PlayAudio(launchAudio.FireAudio);
			
			// Clears references so the released model is not reused.
			Prepare(false);
		}
	}
	
	void Retrieve(bool force) {
		int pw = warrior.PreWeapon;
		warrior.ChangeWeapon(Judger.GetWeaponPos(pw));
		if (warrior.isUser) {
			client.data.UserData.ApplyWeapon(pw);
			if (force)
				ShortcutRefresh();
		}
	}
	
	bool AmmoReduced() {
		if (!IsInfinite) {
			client.DataPool.AmmoChanged(warrior.roleid, 0 , 0);
			ShortcutRefresh();
			return true;
		}
		return false;
	}
	
#region tool
	
	void ShortcutRefresh() {
		if (warrior.isUser && Operations.Instance!=null) 
			Operations.Instance.RefreshGrenades();
	}
	
	bool IsInfinite {
		get {
			return 3 == client.DataPool.EquipLimit;
		}
	}
	
	IEnumerator LoadProjectile(string pName, int tex) {
		// Two overlapping loads get 2 and 3; the first to finish sees 3 and discards itself.
		int index = projectileIndex+=1;
		yield return StartCoroutine(Level.Instance.AssetLoader.LoadGunPrefab(pName,tex));
		if (index==projectileIndex) {
			GameObject tgp = AssetLoader.GetTpsGunPrefab(pName);
			cachedGrenade = (GameObject)Instantiate(tgp);
			GunMaterialHolder gm = AssetLoader.GetTpsMaterialHolder(pName, tex);
			if (gm!=null)
				gm.Apply(cachedGrenade);
			Transform trans = cachedGrenade.transform;
			// feedTrans, when assigned, replaces the weapon bone as holder.
			Transform feedParent = feedTrans!=null?feedTrans:warrior.arsenal.BoneWeapon;
			trans.position = feedParent.position;
			trans.parent = feedParent;
			trans.localPosition = Vector3.zero;
			trans.localScale = Vector3.one;
			trans.localRotation = grenader?Quaternion.Euler(0,0,90):Quaternion.Euler(0,-90,0);
			if (warrior.isUser) {
				NGUITools.SetLayer(cachedGrenade, 9);
				// For the user's own view the unit scale is replaced by missileScale.
				trans.localScale = Vector3.one*launcher.missileScale;
			}
			
			projectile = cachedGrenade.GetComponent<AProjectile>();
			projectile.owner = warrior;
			projectile.Configure(ammoid);
		}
	}
	
	Vector3 LaunchPos {
		get {
			// Recorded throw parameters take precedence over locally computed ones.
			ScGrenadeThrow sgt = attackParams as ScGrenadeThrow;
			if (sgt!=null)
				return sgt.pos.toVector3();
			if (cachedCameraTrans==null) 
				cachedCameraTrans = Camera.main.transform;
			return grenader?cachedCameraTrans.position+Vector3.up*0.1F:projectile.cachedTrans.position;
		}
	}
	
	Vector3 LaunchSpeed {
		get {
			ScGrenadeThrow sgt = attackParams as ScGrenadeThrow;
			if (sgt!=null)
				return sgt.speed.toVector3();
			if (cachedCameraTrans==null) 
				cachedCameraTrans = Camera.main.transform;
			
			Vector3 launch;
			if (grenader) {
				// Forward (0,0,1) with boostY 0.5 normalizes to about (0,0.45,0.89); launchSpeed
				// 10 gives about (0,4.5,8.9), plus the warrior's own speed.
				launch = cachedCameraTrans.forward+Vector3.up*boostY;
				return warrior.Speed+launch.normalized*launchSpeed;
			} else {	// ugly !!! 
				// Aims at a point 15 units ahead, or at the raycast hit within that range, then
				// points from the model toward it.
				Vector3 forward = cachedCameraTrans.position+cachedCameraTrans.forward*15F;
				RaycastHit hit;
				if (Physics.Raycast(cachedCameraTrans.position, cachedTrans.forward, out hit, 15F))
					forward = hit.point;
				Vector3 dir = forward-projectile.cachedTrans.position;
				launch = dir.normalized+Vector3.up*boostY;
				return warrior.Speed+launch.normalized*launchSpeed;
			}
		}
	}

	int serial {
		get {
			ScGrenadeThrow sgt = attackParams as ScGrenadeThrow;
			// -1 when there are no recorded throw parameters.
			return sgt!=null?sgt.serial:-1;
		}
	}
	
	protected float waitTime {
		get {
			if (_waitTime<0) {
				_waitTime = WeaponAnimator.GetDuration("Wait");
				// Read once and cached; durations over 2 s are replaced by 1 s.
				if (_waitTime>2F) _waitTime = 1F;
			}
			return _waitTime;
		}
	}
	
#endregion
	
}
