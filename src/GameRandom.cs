/*
 * Returns random offsets spread around a circle, one per equal angular sector. A size of 0 is
 * raised to 1, and each length is drawn from 1 to radius.
 */
using UnityEngine;

public class GameRandom {
	public static Vector2[] UniformRange(uint size, float radius) {
		if(size < 1) {
			size = 1;
		}
		
		Vector2[] range = new Vector2[size];
		
		float min = 0;
		float step = 360.0f / size;
		
		for(int i = 0; i < size; ++i) {
			float r = Random.Range(min, min + step) * Mathf.Deg2Rad;
			min += step;
			range[i] = new Vector2(Mathf.Cos(r), Mathf.Sin(r)) * Random.Range(1, radius);
		}
		
		return range;
	}
}
