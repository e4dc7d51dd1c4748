/*
 * Hosts the transform screen. Rendering waits for the level manager's layout, selections refresh
 * the detail panel, and disabling hides the particle effect when one is assigned.
 */
using UnityEngine;
using System.Collections;

public class UpgradeWindow : Window {
    public TransformLevelMgr levelMgr;
	public TransformDetail detail;
	public ParticleSystemController effect;
    
	public void SetTransformDetail(int pid) {
		detail.SetDataSource(pid);		
        StartCoroutine(detail.Render());
	}

	protected override IEnumerator RenderTask() {
	    yield return this.StartCoroutine(levelMgr.Render());
	}
	
	public void onTransform(TransformLevel currentLevel) {
	}

	public override void OnDisable() {
		base.OnDisable();
		if (effect == null) {
			return;
		}

		if (effect.gameObject != null) {
			effect.gameObject.SetActive(false);
		}
	}
}
