/*
 * Scrolls the first material's texture offset at a constant speed, restarting from zero each time
 * it is enabled.
 */
using UnityEngine;

public class UvScroller : MonoBehaviour
{
	public float speedX = 0f;
	public float speedY = 0f;
	
	private float x = 0;
	private float y = 0;
	
	private void OnEnable()
	{
		x = y = 0;
	}
	
	public void Update()
	{
		x += Time.deltaTime * speedX;
		y += Time.deltaTime * speedY;
		renderer.materials[0].mainTextureOffset = new Vector2(x, y);
	}
	
}
