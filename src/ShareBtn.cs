/*
 * Deactivates the share button when sharing is off and picks its icon from the current reward
 * state on each enable.
 */
using UnityEngine;

public class ShareBtn : MonoBehaviour {
	public UISprite shareReward;
	
	public void Awake()
	{
		if(!ThirdPartyDelegate.Instance.enableShare())
		{
			gameObject.SetActive(false);
		}
	}
	
	public void OnEnable()
	{
		shareReward.spriteName = UserManager.isSnsRewarding?"Icon_whitegem":"Icon_Share";
	}
}
