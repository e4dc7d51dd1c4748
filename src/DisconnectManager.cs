/*
 * Hooks a static handler onto GsServer.RetrySuccess. Attach and Detach add and remove it, and
 * calling Attach twice subscribes it twice.
 */
using UnityEngine;

/// <summary>
/// 该类需要在每次连接网络GS之前调用
/// </summary>
public sealed class DisconnectManager
{
    public DisconnectManager()
    {
    }
	
    public static void Attach()
    {
		GsServer.Instance.RetrySuccess += onGsRetrySuccess;
    }
	
	public static void Detach()
	{
		GsServer.Instance.RetrySuccess -= onGsRetrySuccess;
	}
	
	static void onGsRetrySuccess()
	{
		// Acts only offline: non-single range sessions resend the score, and robot mode resyncs
		// results.
		if (!Status.online)
		{
            if (Status.mode == "RangeMode")
            {
                if (RangeServer.Instance != null && RangeServer.Instance.RangeStyle != RangeStyle.Single)
                {
                    GsServer.Instance.Send(new com.syvanex.user.CsRangeResult(FireRange.score));
                }
            }
			else if(Status.mode == "RobotMode")
			{
				if(FightServer.Instance!=null) VirtualServer.SynResult();
			}		
		}
    }
}
