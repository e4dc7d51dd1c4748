/*
 * Restarts every child particle system and Animation of its object as one effect, optionally
 * placed at a position, and hides the object again on stop or after delayDisableTime seconds.
 * Awake caches the children, including inactive ones, so Awake must run before Play, Stop or
 * Pause. Pause works through Stop(false) and Play(true), leaving the stopped flag clear so a later
 * Pause(false) can resume; once Stop() has run, Pause does nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ParticleSystemController : MonoBehaviour
{
    ParticleSystem[] particleSystems;
    Animation[] anims;
    public float delayDisableTime;

    bool isPausing;
    /// <summary>
    /// True until the first Play; while it is true, Pause calls are ignored.
    /// </summary>
    bool stoppped = true;

    public void Awake()
    {
        particleSystems = GetComponentsInChildren<ParticleSystem>(true);
        anims = GetComponentsInChildren<Animation>(true);
    }

    public void Play(Vector3 pos, bool loop = false)
    {
        if (!gameObject.activeSelf)
        {
	        gameObject.SetActive(true);
        }
        
        stoppped = false;
        // Cancels a pending delayed disable from an earlier Play, so a replay is not hidden early.
        StopAllCoroutines();

        // Overrides any incoming z with -1 before placing the effect.
        pos.z = -1f;
        transform.position = pos;
        if (particleSystems != null)
        {
            foreach (var ps in particleSystems)
            {
                if (ps != null)
                {
		            ps.loop = loop;
		            ps.Play();
		        }
            }
        }
        
        if (anims != null)
        {
		    foreach (var anim in anims)
		    {
		        if (anim != null)
		        {
			        anim.Stop();
			        anim.Play();
			    }
		    }
        }
        
        if (delayDisableTime > 0)
        {
            StartCoroutine(delayDisable());    
        }
    }

    public void Pause(bool pause = true)
    {
        if (stoppped)
        {
            return;
        }

        isPausing = pause;
        if (isPausing)
        {
            Stop(false);    
        }
        else
        {
            // Resuming always loops, whatever loop value the first Play used.
            Play(true);
        }
        
    }
    	
    public void Play(bool loop = false)
    {
	    if (!gameObject.activeSelf)
	    {
	        gameObject.SetActive(true);
	    }
        
        stoppped = false;
        StopAllCoroutines();
        foreach (var ps in particleSystems)
        {
	        ps.loop = loop;
	        ps.Play();
	    }
	    
	    foreach (var anim in anims)
	    {
	        anim.Stop();
	        anim.Play();
	    }
        
        if (delayDisableTime > 0)
        {
            StartCoroutine(delayDisable());    
        }
    }
    
    IEnumerator delayDisable()
    {
        yield return new WaitForSeconds(delayDisableTime);
        gameObject.SetActive(false);
    }

    public void Stop(bool stopped = true)
    {
        // Recorded before the early returns, so the flag changes even when the object is already
        // inactive.
        stoppped = stopped;
        if (particleSystems == null)
        {
            return;
        }
        if (gameObject == null || !gameObject.activeSelf)
        {
            return;
        }
        foreach (var ps in particleSystems)
        {
            ps.loop = false;
            ps.Stop();
            ps.Clear();
        }

        foreach (var anim in anims)
        {
            anim.Stop();
        }
        
	    gameObject.SetActive(false);
    }
    
    public void OnDisable()
    {
        if (isPausing)
        {
            Stop(false);
        }
        else
        {
            Stop();       
        }
        
    }
}
