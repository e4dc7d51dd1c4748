/*
 * Base for queued reward dialogs: enabling starts Render, which waits a frame, runs the subclass's
 * PrepareResources coroutine, plays animation and effects, then calls Draw. Confirm hides the
 * dialog, and disabling switches the effects off.
 */
using UnityEngine;
using System.Collections;

public abstract class BaseRewardDialog<T> : QueuedDialogImp<T>
{
    public GameObject confirm;
    public ParticleSystemController effects;
    public GameObject effectPosProvider;

    protected abstract IEnumerator PrepareResources();

	public override void Awake()
	{
        base.Awake();
        UIEventListener.Get(confirm).onClick += onConfirm;
	}

    public virtual void onConfirm(GameObject sender)
    {
        DialogMgr.Hide(this);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Render());
    }

    public override void OnDisable()
    {
        base.OnDisable();
        if (effects != null)
            effects.gameObject.SetActive(false);
    }

    public override IEnumerator Render()
    {
        // Waits one frame before preparing resources, so the subclass's PrepareResources and Draw
        // both run only after that frame.
        yield return 0;
        yield return StartCoroutine(PrepareResources());

        if (animation != null)
            animation.Play();

        if (effects != null && effectPosProvider != null)
        {
            // OnDisable deactivates the effects object, so a reopened dialog must switch it back
            // on before Play.
            if (!effects.gameObject.activeInHierarchy)
                effects.gameObject.SetActive(true);
            effects.Play(effectPosProvider.transform.position,false);
        }
        Draw();
    }



    protected abstract void Draw();
}
