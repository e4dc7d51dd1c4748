/*
 * Writes fame ids into the child FameItem slots in list order, then resets every unused slot.
 * Render is a coroutine that finishes in one step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FameGroup : MonoBehaviour {
	
	private FameItem[] fameItems;
	
	private LinkedList<int> fames;
	
	public void Awake() {

		fameItems = gameObject.GetComponentsInChildren<FameItem>(true);
		
	}
	
	public void SetDataSource(LinkedList<int> data) {
		
		fames = data;
		
	}
	
	public IEnumerator Render() {
		
		int i = 0;
		
		if(fames != null) {
			
			foreach(int fid in fames) {
				
				// Assumes there are no more fame ids than slots; an extra id indexes past
				// fameItems.
				FameItem fi = fameItems[i];
				
				fi.SetDataSource(fid);
				fi.Render();
				
				++i;
			}
			
		}
		
		// With null data, i stays 0 and every slot is reset.
		for(int j = i;j < fameItems.Length;++j) {
			
			FameItem fi = fameItems[j];
			
			fi.Reset();
		}
		
		yield break;
		
	}
	
}
