/*
 * Shows a board of LElement entries where at most one is active at a time. Awake hooks a press
 * handler on each element, and OnEnable shows only the elements that GameOptions.IsVisible allows
 * for their title. A press closes the open element before it activates the pressed one, and
 * disabling the board closes whichever element is open.
 */
using UnityEngine;

public class LBoard : MonoBehaviour
{
	public LElement[] elements;
	public GameObject background;
	public UISprite highlight;

	private LElement selectedElement;

    // Use this for initialization
	public void Awake()
	{
		highlight.gameObject.SetActive(false);
		for (int i = 0; i < elements.Length; i++)
		{
			UIEventListener.Get(elements[i].gameObject).onPress += OnElementPress;
		}
		UIEventListener.Get(background).onClick += OnBackgroundClick;
	}

	public void OnEnable()
	{
		for (int i = 0; i < elements.Length; i++)
		{
			elements[i].gameObject.SetActive(GameOptions.IsVisible(elements[i].title));
		}
	}

	public void Layout()
	{
		for (int i = 0; i < elements.Length; i++)
		{
			elements[i].Layout();
		}
	}

	public void OnDisable()
	{
		CloseCurrent();
	}

	void OnElementPress(GameObject go, bool press)
	{
		// Only the press-down edge acts; the release (press false) is ignored.
		if (press)
		{
			CloseCurrent();
			selectedElement = go.GetComponent<LElement>();
			selectedElement.Active(true);
		}
	}

	void OnBackgroundClick(GameObject go)
	{

	}

	public void CloseCurrent()
	{
		if (selectedElement != null)
		{
			selectedElement.Active(false);
			selectedElement = null;
		}
	}
}
