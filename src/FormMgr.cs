/*
 * Keeps at most one full-screen form visible, swapping it in place of the main UI. Awake indexes
 * the child forms by object name. Load hides the main UI and any previous form, then fades the new
 * form in and calls its TriggerShow when the fade ends. Hide fades the active form out and
 * restores the main UI at once, but the active form is cleared only when the fade finishes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class FormMgr : MonoBehaviour
{

	static readonly Dictionary<string, FForm> formMap = new Dictionary<string, FForm>();



	static FForm activeForm;



	static Action<bool> formShowHandlers;
	public static event Action<bool> FormShow
	{
		add { formShowHandlers += value; }
		remove { formShowHandlers -= value; }
	}



	public static FForm Current
	{
		get { return activeForm; }
	}



	public void Awake()
	{
		FForm[] forms = gameObject.GetComponentsInChildren<FForm>(true);
		foreach (FForm form in forms)
		{
			formMap[form.name] = form;
		}
	}



	public static FForm CurrentForm
	{
		get { return activeForm; }
	}



	// 加载界面，返回实际页面对象（读取后）
	public static FForm Load(string formName)
	{
		// Asking for the form that is already active returns it without replaying the fade or the
		// show event.
		if (null != activeForm && activeForm.name.Equals(formName))
			return activeForm;

		FForm form;
		if (!formMap.TryGetValue(formName, out form) || null == form)
			return null;

		MainUI.mainUI.gameObject.SetActive(false);

		if (null != activeForm)
			activeForm.gameObject.SetActive(false);

		activeForm = form;
		GameObject formObj = activeForm.gameObject;
		formObj.SetActive(true);

		if (null != formShowHandlers) formShowHandlers(true);

		if (null != ChatContainer.instance)
			ChatContainer.instance.ForceHide();

		var tween = TweenAlpha.Begin(formObj, 0.3f, 0f, 1f);
		tween.onFinished += TriggerShow;

		return form;
	}



	/// <summary>
	/// 渐显效果播完后执行窗口显示函数
	/// </summary>
	static void TriggerShow(UITweener tweener)
	{
		tweener.onFinished -= TriggerShow;

		// The form may have been swapped or hidden during the 0.3 second fade, so it is shown only
		// if it is still live.
		if ((null != activeForm) && activeForm.gameObject.activeInHierarchy)
			activeForm.TriggerShow();
	}



	/// <summary>
	/// 渐隐效果播完后执行窗口隐藏效果
	/// </summary>
	static void TriggerHide(UITweener tweener)
	{
		tweener.onFinished -= TriggerHide;

		var go = null != activeForm ? activeForm.gameObject : null;

		if (null != go && go.activeInHierarchy)
		{	
			go.SetActive(false);
			activeForm = null;
		}
	}



	public static void Hide(FForm form)
	{
		// A null argument means hide whatever form is active, and a form that is not the active
		// one is ignored.
		if ((null != form && activeForm != form) || null == activeForm)
			return;

		GameObject formObj = activeForm.gameObject;

		var tween = TweenAlpha.Begin(formObj, 0.3f, 1f, 0f);
		tween.onFinished += TriggerHide;

		MainUI.mainUI.gameObject.SetActive(true);
	}



	public static void Hide(string formName)
	{
		FForm form;
		if (formMap.TryGetValue(formName, out form))
			Hide(form);
	}



	public static void HideAll()
	{
		Hide(activeForm);
	}



	public static bool IsEmpty
	{
		get { return null == activeForm; }
	}



	static void OnHide(GameObject formObj)
	{
		FormAnimation.OnHide -= OnHide;
		NGUITools.SetActive(formObj.gameObject, false);
	}

}
