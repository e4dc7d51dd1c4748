/*
 * When the scene starts, sets the AppsFlyer key, app ID and debug mode, tracks the app launch, and
 * prints the AppsFlyer ID.
 */
using UnityEngine;

public class StartUp : MonoBehaviour
{	
	// Use this for initialization
	void Start () {
		AppsFlyer.setAppsFlyerKey ("YOUR_APPSFLYER_DEV_KEY");
		AppsFlyer.setAppID("YOUR_APP_ID");
		AppsFlyer.setIsDebug(true);
		AppsFlyer.trackAppLaunch ();
		print("AppsFlyerId = " + AppsFlyer.getAppsFlyerId());
	}

}
