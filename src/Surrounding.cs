/*
 * Moves its object clockwise along the edges of a rectangle centred on its parent, starting at the
 * top-left corner each time it is enabled, and can turn it to face along the current edge.
 */
using UnityEngine;

public class Surrounding : MonoBehaviour
{
	public float halfwidth = 0;
	public float halfheight = 0;
	public float speed = 0;
	public bool fixdir = true;
	float x = 0;
	float y = 0;
	/// <summary>
	/// Edge being travelled: 0 top, 1 right, 2 bottom, 3 left.
	/// </summary>
	int dir = 0;
	Transform trans = null;
	
	public void Awake()
	{
		trans = transform;
	}
	
	public void OnEnable()
	{
		x = -halfwidth;
		y = halfheight;
		dir = 0;
		if(trans == null)
			trans = transform;
		trans.localPosition = new Vector3(x , y);
		trans.localEulerAngles = Vector3.zero;
	}
	
	public void Update()
	{
		float delta = speed * Time.deltaTime;
		switch(dir)
		{
		case 0:
		{
			x += delta;
			if(x > halfwidth)
			{
				// Overshoot past the corner carries onto the next edge; for example, with
				// halfwidth 2, x reaching 2.5 moves y down by 0.5.
				y += - x + halfwidth;
				x = halfwidth;
				dir = 1;
				if(fixdir)
					trans.localEulerAngles = new Vector3(0, 0, 270);
			}
		}
			break;
		case 1:
		{
			y -= delta;
			if(y < -halfheight)
			{
				x += y + halfheight;
				y = -halfheight;
				dir = 2;
				if(fixdir)
					trans.localEulerAngles = new Vector3(0, 0, 180);
			}
		}
			break;
		case 2:
		{
			x -= delta;
			if(x < -halfwidth)
			{
				y += -x - halfwidth;
				x = -halfwidth;
				dir = 3;
				if(fixdir)
					trans.localEulerAngles = new Vector3(0, 0, 90);
			}
		}
			break;
		case 3:
		{
			y += delta;
			if(y > halfheight)
			{
				x += y - halfheight;
				y = halfheight;
				dir = 0;
				if(fixdir)
					trans.localEulerAngles = Vector3.zero;
			}
		}
			break;
		}
		trans.localPosition = new Vector3(x , y);
	}
}
