/*
 * Shows the local player's battle rewards and offers a paid reward doubling. Render fills the
 * experience, gold and blood-gem labels from the fight detail and shrinks them to zero. A separate
 * coroutine then pops them in one after another. The double button checks affordability and asks
 * the fight manager to double. On confirmation the static onDoubleReward event triggers a
 * redisplay with doubled base values, and the button is disabled.
 */
using System.Collections;
using System.Globalization;
using com.syvanex.data;
using com.syvanex.fight;
using UnityEngine;

public class BattleRewardPanel : MonoBehaviour
{
    public ParticleSystemController dbleRewardEffect;
    public UIImageButton dbleReward;
    public UILabel exp;
    public UILabel gold;
    public UILabel bloodGem;
    public UILabel honorLimit;
    private EffectCharger dbEffect;

    [HideInInspector]
    public bool rendered;

    public void Awake()
    {
        dbEffect = dbleReward.GetComponent<EffectCharger>();
        UIEventListener.Get(dbleReward.gameObject).onClick += this.onDbleReward;
        FightManager.onDoubleReward += this.onDoubleRewardResult;

        if (honorLimit == null)
        {
            var honorLimitTrans = transform.FindChild("HonorLimit/bloodGemVal");

            if (honorLimitTrans != null)
            {
                honorLimit = honorLimitTrans.GetComponent<UILabel>();
            }
        }
    }

    public void OnEnable()
    {
        if (!rendered)
        {
            bloodGem.text = gold.text = exp.text = string.Empty;
        }

        if (honorLimit != null)
        {
            // The limit shows 300 when no month-card time remains and 3000 otherwise.
            var val = ActivityManager.leftMonthCardTime() <= 0 ? 300 : 3000;
            honorLimit.text = val.ToString(CultureInfo.InvariantCulture);
        }

        dbleRewardEffect.Stop(true);
    }

    public void OnDisable()
    {
        dbleRewardEffect.Stop(true);
    }

    public IEnumerator Render()
    {
        rendered = true;
        var detail = CurrentRoom.selfFightDetail;

        if (detail == null)
        {
            yield break;
        }

        exp.text = FormReward(detail.exp, detail.vipexp);
        gold.text = FormReward(detail.money, detail.vipmoney);
        bloodGem.text = detail.bloodgem.ToString(CultureInfo.InvariantCulture);
        exp.transform.localScale = gold.transform.localScale = bloodGem.transform.localScale = Vector3.zero;

        // Started without waiting, so the window's render sequence moves on while the labels are
        // still animating.
        StartCoroutine(ShowReward());

        if (dbEffect != null)
        {
            dbEffect.Attach();
        }
    }

    private IEnumerator ShowReward()
    {
        // Blood gem appears first, gold half a second later and experience after another half
        // second; each scales from 80 to 20.
        TweenScale.Begin(bloodGem.gameObject, 0.5f, Vector3.one * 80, Vector3.one * 20);
        yield return new WaitForSeconds(0.5f);

        TweenScale.Begin(gold.gameObject, 0.5f, Vector3.one * 80, Vector3.one * 20);
        yield return new WaitForSeconds(0.5f);

        TweenScale.Begin(exp.gameObject, 0.5f, Vector3.one * 80, Vector3.one * 20);
    }

    private void onDbleReward(GameObject sender)
    {
        // The effect plays on every click, even when the purchase check fails.
        dbleRewardEffect.Play(sender.transform.position, false);
        var price = GameData.instance.getPrice(4);

        if (UserManager.CanBuy(price, 1))
        {
            FightManager.DoubleReward();
        }
    }

    /// <summary>
    /// The base value is followed by the vip bonus wrapped in NGUI color markup, so 120 and 30 give
    /// "120[80ff80]+30[-]".
    /// </summary>
    private static string FormReward(int value, int vipvalue)
    {
        return string.Format("{0}[80ff80]+{1}[-]", value, vipvalue);
    }

    private void onDoubleRewardResult()
    {
        if (dbEffect != null)
        {
            dbEffect.Detach();
        }

        var detail = CurrentRoom.selfFightDetail;

        if (detail == null)
        {
            return;
        }

        // The left shift doubles only the base amounts; the vip bonus stays as it was. For
        // example, exp 150 with vip 20 becomes "300[80ff80]+20[-]".
        exp.text = FormReward(detail.exp << 1, detail.vipexp);
        gold.text = FormReward(detail.money << 1, detail.vipmoney);
        bloodGem.text = (detail.bloodgem << 1).ToString(CultureInfo.InvariantCulture);
        dbleReward.isEnabled = false;
        StartCoroutine(ShowReward());
    }

    public void OnDestroy()
    {
        // The event is static, so removing the handler here stops it from calling back into a
        // destroyed panel.
        FightManager.onDoubleReward -= this.onDoubleRewardResult;
    }
}
