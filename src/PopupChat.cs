/*
 * Starts a coroutine that loops forever, waiting one second per pass and doing nothing else.
 */
using UnityEngine;
using System.Collections;

public class PopupChat : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		StartCoroutine(PopupTask());
	}
	
    IEnumerator PopupTask() {
		while(true){
			yield return new WaitForSeconds(1f);
		}
	}
}
