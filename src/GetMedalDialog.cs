/*
 * Shows an earned medal, chosen by id, with its name, description, icon, a level-based particle
 * effect and a sound, plus confirm and share buttons. OnEnable starts Render, whose RenderTask
 * waits a frame, loads the medal data and icon through PrepareResources, plays the animation and
 * effect, and then calls Draw. When sharing is unavailable, Awake disables or hides the share
 * button instead of wiring it up.
 */
using System.Collections;
using UnityEngine;

public class GetMedalDialog : RenderableDialog
{
    [HideInInspector]
    public int id;
    public UILabel medalName;
    public UILabel medalInfo;
    public UITexture medalTexture;
    private string medalPath;
    private com.syvanex.data.Medal medalData;
    public UnityEngine.GameObject shareBtn;
    public UnityEngine.GameObject confirm;
    public ParticleSystemController[] effects;
    public UnityEngine.GameObject effectPosProvider;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(confirm).onClick += onConfirm;
        // Without sharing, an image button is disabled and confirm moves to the centre; a plain
        // button is only disabled, and anything else is hidden.
        if (!ThirdPartyDelegate.Instance.enableShare())
        {
            UIImageButton share = shareBtn.GetComponentInChildren<UIImageButton>();
            if (share != null)
            {
                share.isEnabled = false;
                confirm.transform.localPosition = new Vector3(0, -137, 0);
            }
            else
            {
                var buttonComponent = shareBtn.GetComponentInChildren<UIButton>();

                if (buttonComponent != null)
                {
                    buttonComponent.isEnabled = false;
                }
                else
                {
                    shareBtn.SetActive(false);
                }
            }
        }
        else
        {
            UIEventListener.Get(shareBtn).onClick += onShare;
        }
    }

    private void onShare(GameObject sender)
    {
        // The medal is fetched again here, so sharing needs only id, and the shared image address
        // is built from the medal's id.
        medalData = CsRankMgr.instance.getMedal(id);
        DialogMgr.Hide(this);
        string shareUrl = new System.Text.StringBuilder("http://cdn.medals.example/icon/medal/").Append(medalData.id).Append(".jpg").ToString();
        SdkHandler.ShareImage(TextPool.Get(149, medalData.info, medalData.name), shareUrl);
    }

    public void onConfirm(GameObject sender)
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

        // The effects are switched off so the next medal starts without the last one's effect.
        if (effects != null)
        {
            foreach (var c in effects)
            {
                if (c != null)
                    c.gameObject.SetActive(false);
            }
        }

        medalTexture.mainTexture = null;
    }

    protected override IEnumerator RenderTask()
    {
        yield return 0;

        yield return StartCoroutine(PrepareResources());
        
        if(animation != null)
        animation.Play();

        if (effects != null && effectPosProvider != null)
            effects[medalData.levelType - 1].Play(effectPosProvider.transform.position, true);

        Draw();

        AudioTools.PlayAudio(41);
    }

    protected IEnumerator PrepareResources()
    {
        medalPath = CsRankMgr.instance.getMedalIconPath(id);
        medalData = CsRankMgr.instance.getMedal(id);

        var loader = WindowMgr.current.loader;

        yield return loader.Load(medalPath);
    }

    protected void Draw()
    {
        Texture2D icon = AssetLoader.getResource<Texture2D>(medalPath);
        medalName.text = medalData.name;
        medalInfo.text = medalData.info;
        medalTexture.mainTexture = icon;
    }
}
