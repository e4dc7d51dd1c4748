/*
 * Displays a gun's stat bars and labels, comparing the current part's gun with the next part's gun
 * from Strengthener. On enable the rows slide in from the left and the component listens for
 * PromoteGun; a promotion re-renders the values and briefly pulses every bar. Rows, their parents,
 * resting positions and original scales are captured once in Awake and kept in parallel by
 * insertion order.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class PromoteProperty : MonoBehaviour
{
	public PropertyPair damageBar;
	public PropertyPair shootBar;
	public PropertyPair accuracyBar;
	public PropertyPair steadyBar;
	public PropertyPair runBar;
	public PropertyPair penetrationBar;
	public PropertyPair rangeBar;
	public UILabel ammoBar;
	public UILabel specialBar;

	public BioDamageBar bioBar;	// 场景细胞破坏能力
	
	private readonly LinkedList<Transform> childs = new LinkedList<Transform>();
	private readonly Dictionary<Transform, Vector3> scales = new Dictionary<Transform, Vector3>(); // 放缩增幅
	
	private readonly List<Transform> propertys = new List<Transform>();
	private readonly List<Vector3> propertyPos = new List<Vector3>(); // 初始位置
	private static readonly Vector3 FadeOffset = new Vector3(-400,0,0);
	
	public void Awake()
	{
		Append(damageBar.transform);
		Append(shootBar.transform);
		Append(accuracyBar.transform);
		Append(steadyBar.transform);
		Append(runBar.transform);
		Append(penetrationBar.transform);
		Append(rangeBar.transform);
		
		Append(ammoBar.transform);
		Append(bioBar.transform);
		Append(specialBar.transform);	
	}
	
	/// <summary>
	/// Stores the child's resting scale and its parent's resting position; the parent row is what
	/// slides in, the child is what pulses.
	/// </summary>
	private void Append(Transform child)
	{
		childs.AddLast(child);
		scales[child] = child.localScale;
		propertys.Add(child.parent);
		propertyPos.Add(child.parent.localPosition);
	}
	
	public void OnEnable()
	{
		Strengthener.PromoteGun += OnPromoteGun;
		StartCoroutine(FadeTask());
	}
	
	IEnumerator FadeTask()
	{
		for(int i=0; i<propertys.Count; i++)
		{
			// Rows start 400 units left of rest before being activated, so the tween has somewhere
			// to slide from.
			propertys[i].localPosition = propertyPos[i] + FadeOffset;
			propertys[i].gameObject.SetActive(true);
		}
		
		yield return new WaitForSeconds(0.2f);
		
		for(int i=0; i<propertys.Count; i++)
		{
			TweenPosition tp = TweenPosition.Begin(propertys[i].gameObject, 0.36f, propertyPos[i]);
			tp.method = UITweener.Method.EaseOut;
			// Staggers each row's start by 0.036s, so with ten rows the last one starts about
			// 0.32s after the first.
			yield return new WaitForSeconds(0.036f);
		}
	}
	
	public void OnDisable()
	{
		Strengthener.PromoteGun -= OnPromoteGun;
		foreach(Transform child in childs)
		{
			// Restores resting scales in case a pulse was cut off mid-tween when the object was
			// disabled.
			child.localScale = scales[child];
		}
	}

	void OnPromoteGun(int gunid)
	{
		StartCoroutine(Render(true));
	}
	
	public IEnumerator Render(bool promoted)
	{
		// 突破值有变动发生才刷新属性
		yield return 0;
		
		Part part = Strengthener.CurrentPart;
		if(part == null)
			yield break;

		Part part2 = Strengthener.NextPart;
		// With no next part, both guns are looked up from the same part id, so no next-level
		// comparison is shown.
		if(part2 == null)
			part2 = part;
		
		Gun gun = GameData.instance.GetGun(part.id);
		Gun gun2 = GameData.instance.GetGun(part2.id);

		if(gun == null || gun2 == null)
			yield break;

		if(promoted)
		{
			RenderValue(gun, gun2);
			StartCoroutine(AnimationTask(part, gun, gun2));
		}
		else
		{
			RenderValue(gun, gun2);
		}
	}

	// 直接刷新属性值(无动画)
	void RenderValue(Gun gun, Gun gun2)
	{
		bool animated = gun.id != gun2.id; // 升级产生的变化
		
		damageBar.Set(gun.damageBar + gun.damageBarAddend, gun2.damageBar + gun2.damageBarAddend, animated);
		shootBar.Set(gun.shootSpeedBar + gun.shootSpeedBarAddend, gun2.shootSpeedBar + gun2.shootSpeedBarAddend, animated);	
		accuracyBar.Set(gun.DistributionBar + gun.DistributionBarAddend, gun2.DistributionBar + gun2.DistributionBarAddend, animated);
		steadyBar.Set(gun.cameraJumpBar + gun.cameraJumpBarAddend, gun2.cameraJumpBar + gun2.cameraJumpBarAddend, animated);
		runBar.Set(gun.runBar + gun.runBarAddend, gun2.runBar + gun2.runBarAddend, animated);
		penetrationBar.Set(gun.penetrationBar + gun.penetrationBarAddend, gun2.penetrationBar + gun2.penetrationBarAddend, animated);
		rangeBar.Set(gun.rangeBar + gun.rangeBarAddend, gun2.rangeBar + gun2.rangeBarAddend, animated);
		// Shows loaded rounds over reserve, e.g. clip 30 and ammo 120 give "30/90".
		ammoBar.text = string.Format("{0}/{1}", gun.clip, gun.ammo - gun.clip);
		bioBar.Set(gun.bioBar, gun2.bioBar);
		specialBar.text = !string.IsNullOrEmpty(gun.spSkill) ? gun.spSkill : TextPool.GetConcept(108); // 特殊能力
	}
	
	//----------------------------- 属性动画
	IEnumerator AnimationTask(Part part, Gun gun, Gun gun2)
	{
		if(part == null)
			yield break;
		
		if(gun == null || gun2 == null)
			yield break;
		
		foreach(Transform child in childs)
			StartCoroutine(ChildAnimation(child));
	}
	
	IEnumerator ChildAnimation(Transform child)
	{
		// Targets come from the stored resting scale, not the current one, so overlapping pulses
		// do not compound the size.
		TweenScale.Begin(child.gameObject, 0.1f, scales[child]*1.5f); // 放大
		yield return new WaitForSeconds(0.15f);
		TweenScale.Begin(child.gameObject, 0.1f, scales[child]); // 还原
	}
}
