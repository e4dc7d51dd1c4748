using UnityEngine;

/// <summary>
/// Automatically plays particles and animations on GameObject creation
/// </summary>
public class ParticleAndAnimation : MonoBehaviour
{
    void Start()
    {
        // Start runs once, after the component is enabled, so effects play a single time when the
        // object first becomes active, not on every re-enable.
        PlayOnce();
    }

    /// <summary>
    /// Also callable from the component's context menu in the editor.
    /// </summary>
    [ContextMenu("Play Loop")]
    public void PlayLoop()
    {
        // Play all particle systems (including child ones)
        ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>(true);
        // The true argument includes inactive children, but Play on an inactive object shows
        // nothing until it is activated.
        foreach (ParticleSystem ps in particles)
        {
            // Set to loop
            ps.loop = true;
            // Make sure they are playing
            ps.Play();
        }

        // Play all animations
        Animation[] animations = GetComponentsInChildren<Animation>(true);
        foreach (Animation anim in animations)
        {
            // Set to loop
            anim.wrapMode = WrapMode.Loop;
            // Make sure they are playing
            anim.Play();
        }
    }
    [ContextMenu("Play Once")]
    public void PlayOnce()
    {
        // Play all particle systems (including child ones)
        ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem ps in particles)
        {
            ps.loop = false;
            ps.Play();
        }

        // Play all animations
        Animation[] animations = GetComponentsInChildren<Animation>(true);
        foreach (Animation anim in animations)
        {

            // Loop mode left by PlayLoop is undone here before replaying.
            anim.wrapMode = WrapMode.Once;
            anim.Play();
        }
    }
}
