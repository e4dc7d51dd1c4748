/*
 * Shows an equipment level as a star sprite plus a number, and hides its GameObject for levels
 * below 1.
 */
using UnityEngine;
using System.Globalization;

public class EquipLevel:MonoBehaviour{
	public const int Max = 9;
	public UISprite levelSprite;
	public UILabel levelLabel;
	
	public void SetLevel(int level){
		if(level < 1){
			if(gameObject.activeSelf){
				gameObject.SetActive(false);
			}
			return;
		}else if(!gameObject.activeSelf){
			gameObject.SetActive(true);
		}
		
		SetLevel(levelLabel, levelSprite, level);
	}
	
	/// <summary>
	/// Levels below 4 get bronze, 4–6 silver and 7–9 gold; 10 and up get legend with nine
	/// subtracted, so level 12 shows legend 3.
	/// </summary>
	public static void SetLevel(UILabel level, UISprite star, int stars){
		if(stars < 4){
			star.spriteName = "Icon_BrozenStar";
		}else if(stars < 7){
		 	star.spriteName = "Icon_SilverStar";
		}else if(stars < 10){
			star.spriteName = "Icon_GoldenStar";
		}else{
			star.spriteName = "Icon_LegendStar";
			stars -= 9;
		}
		level.text = stars.ToString(CultureInfo.InvariantCulture);
	}
}
