/*
 * Disables this component in Awake on iPhone 4 hardware; any other generation leaves it running.
 */
using UnityEngine;

public class DisableInIphone4 : MonoBehaviour
{
    private void Awake()
    {
        switch (iPhone.generation)
        {
            // Iphone4 GPU too weak, disable whole MonoBehaviour
            case iPhoneGeneration.iPhone4:
                print("DisableInIphone4: For iphone4, disable this MonoBehaviour");
                this.enabled = false;
                break;
            default:
                break;
        }
    }
}
