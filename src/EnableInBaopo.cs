/*
 * Hides its game object on wake unless the room's mode is ONE_SEC_KILL.
 */
using com.syvanex.data;
using UnityEngine;

public class EnableInBaopo : MonoBehaviour {
	
	public void Awake () {
		if(CurrentRoom.instance.gamemode != GameMode.ONE_SEC_KILL)
		{
			this.gameObject.SetActive(false);
		}
	}
}
