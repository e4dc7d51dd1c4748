/*
 * Shows breakthrough progress as a row of markers plus a piece slot, each with an EffectCharger on
 * its parent. Set lays out a level without animation, Add pops in the marker of a newly reached
 * level with sound and an effect, Fill lights everything, and Piece pops the piece icon. Set and
 * Add both finish by moving the charging effect to the slot after the last lit marker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using com.syvanex.data;
using UnityEngine;
using Object = UnityEngine.Object;

public class PromoteProgress : MonoBehaviour
{
	public GameObject[] progs;
	public GameObject piece;
	public UILabel pieceCount; // 碎片数量
	
	private GameObject pieceObj;
	private Transform rpLevel;
	private Vector3 rpOffset;
	private EffectPlacer effectPlacer;
	/// <summary>
	/// Filled in Awake in marker order with the piece holder appended last, so index progs.Length
	/// is the piece slot.
	/// </summary>
	private readonly List<EffectCharger> holders = new List<EffectCharger>();
	private static readonly Vector3 InitScale = new Vector3(66,66,1);
	/// <summary>
	/// 198x198 against the resting 66x66; pop tweens start at this size and shrink back to
	/// InitScale.
	/// </summary>
	private static readonly Vector3 MaxScale = InitScale * 3;
	
	public void Awake()
	{
		effectPlacer = gameObject.GetComponent<EffectPlacer>();
		pieceObj = piece.transform.parent.gameObject;
		
		rpLevel = transform.FindChild("RPLevel");
		rpOffset = rpLevel.collider.center;
		
		UIEventListener.Get(pieceObj).onPress += OnPieceTip;
		UIEventListener.Get(rpLevel.gameObject).onPress += OnLevelTip;
		
		for(int i=0; i<progs.Length; i++)
		{
			holders.Add(progs[i].transform.parent.GetComponent<EffectCharger>());
			progs[i].SetActive(false);
		}
		
		holders.Add(piece.transform.parent.GetComponent<EffectCharger>());
	}
	
	public void Set(Part part, int level)
	{
		pieceCount.text = part.parts <= 0 ? string.Empty : part.parts.ToString(CultureInfo.InvariantCulture);
		pieceObj.SetActive(part.parts > 0 || part.pieceId != 0);
		piece.SetActive(false);
		
		int i = 0;
		for(; i<level && i<progs.Length; ++i)		
		{
			progs[i].SetActive(true);
			progs[i].transform.localScale = InitScale;
		}
		
		for(; i<progs.Length; ++i)
			progs[i].SetActive(false);
		
		SetNextFlag(level);
	}
	
	public void Add(int level)
	{
		StartCoroutine(AddTask(level));
	}

    IEnumerator AddTask(int level)
    {
		// Level counts from 1, so level 3 pops progs[2]; values outside 1..progs.Length skip the
		// pop but still move the flag.
		if(level > 0 && level <= progs.Length)
        {
        	GameObject go = progs[level-1];
        	go.SetActive(true);
        	TweenScale.Begin(go, 0.4f, MaxScale, InitScale);
        	
			AudioTools.PlayAudio(53);
			
			yield return new WaitForSeconds(0.2f);
			
			EffectPlacer.Changed(effectPlacer, go.transform, 3f);			
		}
		
		SetNextFlag(level);
	}
	
	// 碎片填满
	public void Fill(Part part)
	{		
		pieceCount.text = part.parts <= 0 ? string.Empty : part.parts.ToString(CultureInfo.InvariantCulture);
		// Unlike Set and Piece, the piece slot is shown only for a nonzero pieceId, whatever
		// part.parts holds.
		pieceObj.SetActive(part.pieceId != 0);
		
		piece.SetActive(true);
		for(int i=0; i<progs.Length; ++i)
			progs[i].SetActive(true);
	}
	
	// 碎片数量变化
	public void Piece(Part part)
	{
		piece.SetActive(true);
		pieceObj.SetActive(part.parts > 0 || part.pieceId != 0);
		TweenScale.Begin(piece, 0.4f, MaxScale, InitScale);			
	}
	
	// 放在突破进度之上
	private void SetNextFlag(int level)
	{
		// 碎片进度永不移动
		for(int i=0; i<holders.Count; ++i)
			EffectCharger.Changed(holders[i], false, true);
		
		// Index level is the first unlit marker, e.g. level 2 flags holders[2]; level equal to
		// progs.Length flags nothing, so the piece holder stays off.
		if(level >= 0 && level < progs.Length)
			EffectCharger.Changed(holders[level], true, true);		
	}
	
	private void OnPieceTip(GameObject go, bool press)
	{
		if(press)
			UITips.ShowText(TextPool.Get(645), go.transform);
		else
			UITips.HideText();
	}

	private void OnLevelTip(GameObject go, bool press)
	{
		if(press)
			UITips.ShowText(TextPool.Get(644), go.transform, rpOffset.x, rpOffset.y);
		else
			UITips.HideText();
	}
}
