using UnityEngine;

/// <summary>
/// Empty button component with no behaviour yet.
/// </summary>
public class BuyPartButton : MonoBehaviour
{
    public BuyPartButton()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
