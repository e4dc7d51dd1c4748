/*
 * One step in a part's upgrade chain, showing collection progress, star tier, name, icon and a
 * transform button. Clicks on the step and on its button go to the TransformLevelMgr found in a
 * parent. Render decides whether the step is finished by comparing the part version against the
 * highest researched version, and setEnabled greys out locked steps. The transform button becomes
 * clickable only when the step is both enabled and fully collected. SetAsCurrent and ClearCurrent
 * mark the version in use by hiding or showing that button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

public class TransformLevel : MonoBehaviour {
	public UISlider progressSlider; //进度
	public UITexture weapon;
	public UILabel progressLabel;//进度显示
	public GameObject transBtn;//转换按钮
	
	public UILabel levelName; //名称显示
	public UILabel levelLabel; //级别数字
	public UISprite levelSprite; //级别图片
	
	public UISprite isCurrent;
	public UISprite arrow;
	public UISprite background;
	public UISprite finishedSprite;

	private int partid;
	/// <summary>
	/// True once the held count reaches maxHolding or the step is forced finished; it gates the
	/// transform button.
	/// </summary>
	public bool isCollectFinished = false;

	private TransformLevelMgr levelMgr;

	/// <summary>
	/// Last value passed to setEnabled; UpdateParts reads it before turning the button on.
	/// </summary>
	private bool isEnabled;

	public void Awake() {
		UIEventListener.Get(transBtn).onClick += onTransForm;		
		UIEventListener.Get(this.gameObject).onClick += onSelected;
		levelMgr = NGUITools.FindInParents<TransformLevelMgr>(this.gameObject);
		
		 var panel = transform.FindChild("Background");

		if(panel != null)
		    background = panel.GetComponent<UISprite>();        
	}

	public void SetDataSource(int pid) {
		partid = pid;
	}

	public int GetDataSource() {
		return partid;
	}
    
	private void onBuyParts(int pid, int diamond) {	
		if (partid != pid)
		{
            return;
		}

		if (!NGUITools.GetActive(this.gameObject))
		{
		  return;
		}

		UpdateParts(false);
	}

    /// <summary>
    /// Shows either the progress slider or the finished badge, plus a count label. For example, 3
    /// of 5 sets the slider to 0.6 and leaves the step uncollected, while 5 of 5 marks it
    /// collected.
    /// </summary>
    private void UpdateParts(bool isFinished)
	{
		com.syvanex.data.Part part = ResearchData.GetPart(partid);
		int maxHolding = part.maxHolding;
		this.progressSlider.gameObject.SetActive(!isFinished);
		this.finishedSprite.gameObject.SetActive(isFinished);
		int curHolding = ResearchManager.GetPartCount(part.id);
		if (!isFinished)
		{
		 this.progressSlider.Set((float)curHolding/(float)maxHolding);
         isCollectFinished = (curHolding == maxHolding);
		}
		else
		{
		  isCollectFinished = true;
		}
		 
		this.progressLabel.text = string.Format("{0}/{1}", curHolding, maxHolding);

		// This only ever enables the button; setEnabled(false) is what turns it off.
		if (isEnabled && isCollectFinished)
		{
		  transBtn.GetComponent<UIButton>().isEnabled = true;
		}
	}
    
    /// <summary>
    /// A selected step gets a green tint, which is darker and half transparent when the transform
    /// button is disabled. An unselected step is white or gray by the same test.
    /// </summary>
    public void SetSelected(bool selected)
	{
		UIButton button = transBtn.GetComponent<UIButton>();
		if (selected)
		{
		 if(button.isEnabled) {
           this.background.color = new Color(134/255.0f, 1f,129/255.0f,1f);
		 }
		 else 
		 {
		   this.background.color = new Color(134/511.0f, 1f,129/511.0f,0.5f);
		 }
           return;

		}

		if (button.isEnabled) {
           this.background.color = Color.white;
		}
		else {
		   this.background.color = Color.gray;
		}
	}
	
	
	public IEnumerator Render(int maxVersion, bool enabled = true)
	{
	    com.syvanex.data.Part part = ResearchData.GetPart(partid);
		// A part whose version is within the researched maximum is shown as finished, without a
		// slider.
		UpdateParts(part.version <= maxVersion);

		com.syvanex.data.Item item = GameData.instance.getItem(part.id);
		
		if (item != null) {
            levelLabel.text = item.star.ToString();
			// Stars 1 to 3 use the bronze sprite, 4 to 6 silver, and 7 and up gold; for example, 5
			// stars gives silver.
			if (item.star <= 3) {
				levelSprite.spriteName = "Icon_BrozenStar";
			} else if (item.star <= 6) {
				levelSprite.spriteName = "Icon_SilverStar";
			} else {
				levelSprite.spriteName = "Icon_GoldenStar";
			}
			levelName.text = item.name;

			string icon = GameData.instance.GetIconPath(item);
			AssetLoader loader = WindowMgr.current.loader;
			yield return loader.Load(icon);
			Texture texture = AssetLoader.getResource<Texture2D>(icon);
			weapon.mainTexture = texture;
			NGUITools.SetActive(weapon.gameObject, true);
			// This runs after UpdateParts, so the button follows isCollectFinished. If the item is
			// missing, it is never called and isEnabled keeps its earlier value.
			setEnabled(enabled);
		}
	}

    public void setFinished()
	{
		UpdateParts(true);
	}

	/// <summary>
	/// Tints every child widget white or gray. When enabled, the button follows isCollectFinished,
	/// so an enabled but uncollected step still cannot transform.
	/// </summary>
	public void setEnabled(bool enabled) {
		isEnabled = enabled;
		UIWidget[] widgets = this.GetComponentsInChildren<UIWidget>();
		if (enabled) {
		    
            foreach(UIWidget item in widgets)
			{
                item.color = Color.white;
			}
			
			transBtn.GetComponent<UIButton>().isEnabled =  isCollectFinished;
			
		} else {
		   

			foreach(UIWidget item in widgets)
			{
                item.color = Color.gray;
			}
			
			transBtn.GetComponent<UIButton>().isEnabled = false;
		}

	}
	
	private void onSelected(GameObject sender) {
		levelMgr.OnLevelSelected(this);
	}

	private void onTransForm(GameObject sender) {
		levelMgr.onTransform(this);
	}

	/// <summary>
	/// Clears the current-version marker, finished badge and texture so the slot can be reused for
	/// another part.
	/// </summary>
	public void OnDisable() {
		if (isCurrent != null) {
			isCurrent.gameObject.SetActive(false);
			transBtn.SetActive(true);
		}
		this.finishedSprite.gameObject.SetActive(false);
		weapon.mainTexture = null;
	}
    
	public void OnEnable() {
		this.background.color = Color.white;
	}

	public void SetAsCurrent() {
		if (isCurrent != null) {
			isCurrent.gameObject.SetActive(true);
		}
		transBtn.SetActive(false);
	}
	
	public void ClearCurrent() {
		if (isCurrent != null) {
			isCurrent.gameObject.SetActive(false);
			transBtn.SetActive(true);
		}
	}
}
