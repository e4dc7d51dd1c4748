/*
 * Renders the archive screen in two stages. ArchiveDetail on the same object fills its labels
 * first. The child Signature then gets the clan-colored player name, rank and icon id, and the
 * coroutine waits for its own Render. Both components are looked up once in Awake, and either may
 * be absent.
 */
using UnityEngine;

public class ArchivePanel : TPanel
{
    private ArchiveDetail mArchiveDetail;
    private Signature mSignature;

    public void Awake()
    {
        mArchiveDetail = gameObject.GetComponent<ArchiveDetail>();
        mSignature = gameObject.GetComponentInChildren<Signature>();
    }

    public override System.Collections.IEnumerator Render()
    {
        if (mArchiveDetail != null)
        {
            mArchiveDetail.render();
        }

        if (mSignature != null)
        {
            com.syvanex.user.Property property = UserManager.userInfo.pro;

            mSignature.playerNameTxt = GameData.instance.ColorByClan(property.name, SocietyManager.ClanRank);
            mSignature.rankValue = property.rank;
            mSignature.logoId = property.iconid;

            yield return StartCoroutine(mSignature.Render());
        }
    }
}
