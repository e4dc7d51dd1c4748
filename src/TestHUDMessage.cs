using UnityEngine;

public class TestHUDMessage : MonoBehaviour {
	
	// Use this for initialization
	public void Start () {
		HUDMsgManager hud=HUDMsgManager.Instance;
		
		// Shows test text above this object at startup.
		hud.AddText(gameObject,"Fuck",Color.white);
		
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
}
