/*
 * Loads the head config list when the singleton is first accessed. It also groups heads with a
 * positive giftId under that giftId, in config order. Heads are fetched by 1-based position with
 * clamping, and icon paths are built under UI/Images/Icon/Head.
 */
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;

public class CsUserLogoMgr
{
    private static CsUserLogoMgr mInstance;
    private readonly List<Head> logos;

    // 特殊头像
    private readonly Dictionary<int, List<Head>> giftHeads;

	public static CsUserLogoMgr instance 
	{
		get { return mInstance ?? ( mInstance = new CsUserLogoMgr() ); }
	}
	
	private CsUserLogoMgr()
    {
        giftHeads = new Dictionary<int,List<Head>>();

        HeadMgr logosData = Config.getCfgData<HeadMgr>();
        logos = (List<Head>)logosData.Head;
        foreach (Head logo in logosData.Head)
        {
            if (logo.giftId > 0)
            {
                List<Head> lst;
                if (!giftHeads.TryGetValue(logo.giftId, out lst))
                {
                    lst = new List<Head>();
                    giftHeads.Add(logo.giftId, lst);
                }

                lst.Add(logo);
            }

        }
    }

    public Head GetLogo(int id)
    {
        // Ids are 1-based. An id of 0 or below gives the first head and an id past the end gives
        // the last.
        int idx = Mathf.Clamp(id - 1, 0, logos.Count - 1);
        return logos[idx];
    }

    public List<Head> GetGiftHeads(int giftid)
    {
        List<Head> lst;
        return giftHeads.TryGetValue(giftid, out lst) ? lst : null;
    }

    public List<Head> getLogoIdSet()
    {
        return logos;
    }
	
	public string GetIconPath(int id)
    {
        // Negative ids get a fixed default icon. Id 0 is not caught here; it is clamped to the
        // first head.
        if (id < 0)
            return "UI/Images/Icon/Head/Icon_Head_1";

        int idx = Mathf.Clamp(id - 1, 0, logos.Count - 1);
		return string.Format("{0}/{1}", "UI/Images/Icon/Head", logos[idx].head);
	}

    public string GetIconPath(Head head)
    {
        return string.Format("{0}/{1}", "UI/Images/Icon/Head", head.head);
    }
}
