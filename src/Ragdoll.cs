/*
 * On each enable, gives the upper spine bone a forward impulse, then destroys the object through
 * Spawner three seconds later.
 */
using System.Collections;
using UnityEngine;

public class Ragdoll : MonoBehaviour
{
    public const float duration = 3f;
    public Part part;
    public float force = 4f;
    public Vector3 forceDir = Vector3.zero;

    public void OnEnable()
    {
        base.StartCoroutine(this.DisableRagDoll());
    }

    private IEnumerator DisableRagDoll()
    {
        Rigidbody spine = base.transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2").rigidbody;
        // An impulse changes velocity by force over mass at once, e.g. 4 on a 2 kg bone gives 2
        // units/s.
        spine.AddForce(base.transform.forward * this.force, ForceMode.Impulse);
        yield return new WaitForSeconds(3f);
        Spawner.Destroy(base.gameObject, false);
    }

    public enum Part
    {
        Head,
        Body
    }
}
