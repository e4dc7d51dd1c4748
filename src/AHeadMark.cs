/*
 * Checks a camp marker once per second while the component is enabled. It plays the marker
 * particle when the local hero's side and the marker's camp pass the test in CheckShow, and
 * otherwise stops it. It also shows modelGo only while the LOD camera is within about 15.8 units.
 */
using System.Collections;
using com.syvanex.gclient;
using UnityEngine;

public class AHeadMark : ABaseMark
{
    public Camp camp = Camp.None;

    public GameObject modelGo = null;

    private Transform cacheTrans;
    private bool isPlaying = false;

    public override void Awake()
    {
        base.Awake();

        cacheTrans = transform;
        // Fills the particle and startsize fields that come from ABaseMark. The child must be
        // named exactly "Particle System".
        particle = cacheTrans.FindChild("Particle System").GetComponent<ParticleSystem>();
        startsize = 0.5f;
    }

    public enum Camp
    {
        None,
        Police,
        Terrist,
    }
    
    protected void OnEnable()
    {
        particle.Stop();
        // Stop first so that CheckShow, which starts with isPlaying false after OnDisable, decides
        // afresh whether to play.
        StartCoroutine(CheckShow());
    }

    protected void OnDisable()
    {
        particle.Stop(true);
        isPlaying = false;
    }

    protected IEnumerator CheckShow()
    {
        while (enabled)
        {
            int side = client.DataPool.HeroSide;
            // A Police mark plays unless the hero side is 2, and a Terrist mark plays unless it is
            // 1. A None mark never plays.
            bool checkstatus = (camp == Camp.Police && side != 2) || (camp == Camp.Terrist && side != 1);
            // Play and Stop are called only when the result changes, so the particle is not
            // restarted every second.
            if (checkstatus != isPlaying)
            {
                isPlaying = checkstatus;
                if (isPlaying)
                {
                    particle.Play();
                }
                else
                {
                    particle.Stop();
                }
            }

            if (null != Lod.LodCamera)
            {
                // Comparing squared distance against 250 avoids a square root. 250 corresponds to
                // a range of about 15.8 units.
                bool isShow = (Lod.cacheCameraTrans.position - cacheTrans.position).sqrMagnitude < 250f;
                if (null != modelGo && modelGo.activeSelf != isShow)
                {
                    modelGo.SetActive(isShow);
                }
            }
            
            yield return new WaitForSeconds(1f);
        }
    }
}
