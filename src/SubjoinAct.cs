/*
 * Loops the default clip of the attached legacy Animation, playing it while this component is
 * enabled and stopping it when disabled.
 */
using UnityEngine;

public class SubjoinAct : MonoBehaviour
{
    private Animation cachedAnimation;

    public void Awake()
    {
        // animation is the component shortcut and is null when no Animation is attached, so each
        // method checks for null.
        cachedAnimation = animation;
        if (cachedAnimation != null && cachedAnimation.clip != null)
        {
            AnimationClip clip = cachedAnimation.clip;
            clip.wrapMode = WrapMode.Loop;
        }
    }

    public void OnEnable()
    {
        // Skips Play when already playing so an enable does not restart the loop.
        if (cachedAnimation != null && !cachedAnimation.isPlaying)
        {
            cachedAnimation.Play();
        }
    }

    public void OnDisable()
    {
        if (cachedAnimation != null)
        {
            cachedAnimation.Stop();
        }
    }
}
