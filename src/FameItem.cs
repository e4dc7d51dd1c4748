/*
 * Stores one fame id; Render leaves the labels untouched, and Reset blanks the name and info
 * labels.
 */
using UnityEngine;

public class FameItem : MonoBehaviour {
	
	public UILabel fameName;
	public UILabel fameInfo;
	
	private int fameid;
	
	public void SetDataSource(int fid) {
		
		fameid = fid;
		
	}
	
	public void Render() {
		
	}
	
	public void Reset() {
		
		fameName.text = string.Empty;
		fameInfo.text = string.Empty;
		
	}
}
