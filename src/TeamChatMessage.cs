/*
 * Team chat bubble: SetText shows the text and sets a deadline two seconds ahead, and DelayDisable
 * deactivates the object once that deadline has passed.
 */
using UnityEngine;
using System.Collections;

public class TeamChatMessage : MonoBehaviour 
{
	public UILabel content;
	private float disableTime;
	
	public void SetText(string message)
	{
		content.text = message;
		disableTime = Time.time + 2;
	
		if (!gameObject.activeInHierarchy)
		{
			gameObject.SetActive(true);
		}
	
		StartCoroutine(DelayDisable());
	}
	
	public IEnumerator DelayDisable()
	{
		while (disableTime - Time.time > 0)
		{
			yield return new WaitForSeconds(Time.time - disableTime);
		}
		gameObject.SetActive(false);
	}
}
