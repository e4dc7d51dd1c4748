/*
 * Holds a role card's buy and confirm buttons and an actor id, and wires both button clicks at
 * wake to handlers whose bodies are empty.
 */
using UnityEngine;

public class RoleSelectorItem : MonoBehaviour {
	public UIImageButton buyButton;
	public UIImageButton confirmButton;
	public UISprite roleSprite;

	[HideInInspector]
	public int actorId = 0;

	#region MonoBehaviour implementation
	public void Awake () {
		UIEventListener.Get(buyButton.gameObject).onClick += buyRole;
		UIEventListener.Get(confirmButton.gameObject).onClick += confirmRole;
	}
	#endregion

	#region Action
	void buyRole(GameObject sender){

	}

	void confirmRole(GameObject sender){

	}
	#endregion
}
