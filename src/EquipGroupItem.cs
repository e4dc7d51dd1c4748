/*
 * Wraps one equipment tab entry whose only state is index, copied from the data's tab. Rendering
 * is synchronous and RenderTask does nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

/// <summary>
/// 装备背包中，左侧选择栏中的第一个组，类弓组的对象
/// </summary>
public class EquipGroupItem : BaseListItem<EquiplistItemData> {
	[HideInInspector]
	public int index;

	public override void ForceRender() {
		index = data.tab;
	}

	public override Coroutine Render(MonoBehaviour coMgr) {
		ForceRender();
		return null;
	}

	#region IRenderWork implementation
	sealed override protected IEnumerator RenderTask() {
		yield break;
	}
	#endregion
}
