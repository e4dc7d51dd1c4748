/*
 * Shows at most one of three warning objects and hides the other two, skipping any that are not
 * assigned.
 */
using UnityEngine;

public class RangePanel : MonoBehaviour
{
	public GameObject noHP;
	public GameObject noAmmo;
	public GameObject noTime;
	
	public static RangePanel Instance
	{
		get;
		private set;
	}
	
	public void Awake()
	{
		Instance = this;
	}
	
	public void ShowNoHP()
	{
		Show(noHP);
	}
	
	public void ShowNoAmmo()
	{
		Show(noAmmo);
	}
	
	public void ShowNoTime()
	{
		Show(noTime);
	}
	
	/// <summary>
	/// Passing an object that matches none of the three hides them all.
	/// </summary>
	private void Show(GameObject exp)
	{
		if (noHP != null)
		{
			noHP.SetActive(exp == noHP);
		}
		
		if (noAmmo != null)
		{
			noAmmo.SetActive(exp == noAmmo);
		}
		
		if (noTime != null)
		{
			noTime.SetActive(exp == noTime);
		}
	}
}
