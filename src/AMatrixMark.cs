/*
 * Checks HeroSide every second and swaps the particle material when it changes: muti1 for side 2,
 * otherwise muti2.
 */
using System.Collections;
using UnityEngine;

public class AMatrixMark : ANameCard {
	public Material muti1;
	public Material muti2;
	/// <summary>
	/// Starts at -1 so the first check always assigns a material.
	/// </summary>
	private int side = -1;

	protected void OnEnable() {
		StartCoroutine(CheckShow());
	}
	
	protected IEnumerator CheckShow() {
		while (true) {
			int side = client.DataPool.HeroSide;
			if (side != this.side) {
				particle.renderer.material = (side==2)?muti1:muti2; 
			}
			this.side = side;
			yield return new WaitForSeconds(1);
		}
	}
}
