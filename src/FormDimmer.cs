/*
 * Singleton overlay that shows its first child panel while any caller holds a reference. Show
 * raises a static count and turns the panel on at 1; Hide lowers it and turns the panel off at 0.
 */
using UnityEngine;

public class FormDimmer : MonoBehaviour
{
	private static int referCount;
	private static FormDimmer instance;

	private GameObject panel;

	public void Awake()
	{
		instance = this;
        referCount = 0;
        panel = transform.GetChild(0).gameObject;
        panel.SetActive(false);
	}

	public void OnDestroy()
	{
		instance = null;
		referCount = 0;
	}

	public static void Show()
	{
		if(instance != null)
		{
			if(++referCount == 1)
			{
                instance.panel.SetActive(true);
			}
		}
	}

	public static void Hide()
	{
		if(instance != null)
		{
			if(--referCount <= 0)
			{
				// Clamped so extra Hide calls cannot push the count negative and delay the next
				// Show.
				referCount = 0;
				instance.panel.SetActive(false);
			}
		}
	}
}
