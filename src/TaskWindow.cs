/*
 * Shows liveness progress. Refresh runs on enable and on each ActivityManager.LiveChanged event.
 * It lights one owned marker per reached level, sets the progress bar and prompt, and enables the
 * prize button once the next level's liveDemand is met. metObj is an effect placed on the prize
 * button while a reward can be claimed. gotObj is an effect respawned under the window when a
 * change raises the level. Both effects are destroyed on disable.
 */
using UnityEngine;
using data=com.syvanex.data;

public class TaskWindow:MonoBehaviour{
	public GameObject[] owned;
	public UIButton getPrize;
	public UISlider liveProgress;
	public UILabel promptLabel;
    public GameObject effectMet;
    public GameObject effectGot;

    GameObject metObj;
    GameObject gotObj;
	public void Awake(){
		UIEventListener.Get(getPrize.gameObject).onClick+=OnGetPrice;
	}
	public void OnEnable(){
		Refresh();
        ActivityManager.LiveChanged += OnLiveChanged;
    }
	public void OnDisable(){
        ActivityManager.LiveChanged -= OnLiveChanged;
        DisposeObj(ref metObj);
        DisposeObj(ref gotObj);
    }
    void OnLiveChanged(bool levelChanged)
    {
        Refresh();
        if (levelChanged)
        {
            DisposeObj(ref gotObj);
            gotObj = (GameObject)Instantiate(effectGot, transform.position, transform.rotation);
            gotObj.transform.parent = transform;
            gotObj.transform.localPosition = Vector3.back;
        }else
        {
            DisposeObj(ref gotObj);
        }
    }
	void Refresh(){
		int i;
		// mylivelevel must not exceed owned.Length, or this loop indexes past the array.
		for (i=0; i<ActivityManager.mylivelevel; ++i) {
			owned[i].SetActive(true);
		}
		for(;i<owned.Length;++i)
			owned[i].SetActive(false);
		// From level 4 on the bar is full, the button is off and the prompt shows 200.
		if(ActivityManager.mylivelevel>=4){
			liveProgress.sliderValue=1f;
			getPrize.isEnabled=false;
			promptLabel.text=TextPool.Get(192,200);
            DisposeObj(ref metObj);
		}else{
			var lr=GameData.instance.GetLiveReward(ActivityManager.mylivelevel+1);
			// The bar uses 200 as its full scale, so 100 liveness gives 0.5.
			liveProgress.sliderValue=(float)ActivityManager.myliveness/200;
			promptLabel.text=TextPool.Get(192,ActivityManager.myliveness);
			var met=lr.liveDemand<=ActivityManager.myliveness;
			getPrize.isEnabled=met;
            if (met)
            {
                if(metObj==null)     //  没有则生成
                {
                    metObj = (GameObject)Instantiate(effectMet, getPrize.transform.position, getPrize.transform.rotation);
                    metObj.transform.parent = getPrize.transform;
                    metObj.transform.localPosition = Vector3.back + Vector3.down * 8;
                }
            }else
            {
                DisposeObj(ref metObj);
            }
            
		}
	}
    static void DisposeObj(ref GameObject obj)
    {
        if(obj != null)
        {
            Destroy(obj);
            // obj is passed by ref, so clearing it here nulls the caller's field. This lets
            // Refresh create metObj again later.
            obj=null;
        }
    }
	void OnGetPrice(GameObject go){
		ActivityManager.GoGetLivenessReward();
	}
}
