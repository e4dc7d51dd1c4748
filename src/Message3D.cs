/*
 * Billboard text that turns to face the main camera every frame. It either stays at distance in
 * front of the camera or sits at a fixed position, and Spawner removes it when its life ends. With
 * an Animation component it lives while the animation plays or until the clip length passes.
 * Without one it also rises for 1.5 s in Appearing.
 */
using UnityEngine;
using System.Collections;

public class Message3D : MonoBehaviour
{
    public UILabel label;
	
	public float distance;
	
	private bool follow;
	
	private Vector3 position;
	
	private Transform cacheTrans;
	
	public Message3D()
	{
		distance = 10f;
		
		follow = true;
	}
	
	public void Awake()
	{
		cacheTrans = transform;
	}
	
	protected void OnEnable()
	{
		// Each enable sets distance to 5, replacing the constructor default of 10 and any
		// serialized value.
		distance = 5f;
		
		label.transform.localScale = Vector3.one * 0.15f;
		
		UpdatePara();
		
		StartCoroutine(CheckIfAlive());
		
		if (animation == null)
		{
			StartCoroutine(Appearing());
		}
	}
	
	public string Content
	{
		set
		{
			label.text = value;
		}
	}
	
	public Color Color
	{
		set
		{
			label.color = value;
		}
	}
	
	public void Set(bool flw, Vector3 pos)
	{
		follow = flw;
		
		position = pos;
	}
	
	private IEnumerator CheckIfAlive()
	{
		// The loop ends once the animation (if any) is not playing and the timer is below zero, or
		// when the component is disabled.
		float timer = animation != null ? animation.clip.length : 1.5f;
		
		while (enabled && ((animation != null && animation.isPlaying) || (timer >= 0f)))
		{
			yield return 0;
			
			timer -= Time.deltaTime;
			
			UpdatePara();
		}
		
		Spawner.Destroy(gameObject, false);
	}
	
	private void UpdatePara()
	{
		// With no camera tagged main, the transform is left unchanged.
		if(Camera.main != null)
        {
		    //调整Billboard朝向
            Transform trans = Camera.main.transform;
            cacheTrans.rotation = trans.rotation;
		
		    if (follow)
		    {
			    cacheTrans.position = trans.position + trans.forward * distance;
		    }
		    else
		    {
			    cacheTrans.position = position;
		    }
        }
	}
	
	protected virtual IEnumerator Appearing()
	{
		float elapsed = 0f;
		
		Vector3 position = cacheTrans.localPosition;
		
		while (elapsed <= 1.5f)
		{
			yield return 0;
			
			elapsed += Time.deltaTime;
			
			// Rises one unit per second in local space.
			position.y += Time.deltaTime;
			
			cacheTrans.localPosition = position;
		}
		
		Spawner.Destroy(gameObject, false);
	}
}
