/*
 * Role selection window that shows preview pictures for police and terrist characters, held in
 * parallel arrays, and records the id clicked on each side. Awake wires click handlers and
 * defaults each side to its first id. RenderTask loads every full-body texture, assigns them, then
 * sets rendered, which gates the click handlers. Losing the game server connection hides the
 * dimmer and starts a fresh login.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChooseRole : Window
{
    public int[] policeCharacter;
    public int[] terristCharacter;

    [HideInInspector]
    public int selectedPolice;
    [HideInInspector]
    public int selectedTerrist;
    
    public GameObject policeTrans;
    public GameObject terristTrans;
    public UITexture[] policeTextures;
    public UITexture[] terristTextures;

    private bool rendered;
    public ParticleSystemController namesure;
    public CharacterCreater commonCreater;
    public CharacterDORSALIOCreater dorsalioCreater;
    
    protected override IEnumerator RenderTask()
    {
        yield return null;

        string path;
        // load preview textures
        for (int i = 0; i < policeCharacter.Length; i++)
        {
            path = CsRoleMgr.instance.GetFullBodyPath(policeCharacter[i]);

            yield return loader.Load(path, true);

            path = CsRoleMgr.instance.GetFullBodyPath(terristCharacter[i]);

            yield return loader.Load(path, true);
        }


        // set preview
        for (int i = 0; i < policeCharacter.Length; i++)
        {
            path = CsRoleMgr.instance.GetFullBodyPath(policeCharacter[i]);
            policeTextures[i].mainTexture = AssetLoader.getResource<Texture2D>(path);

            path = CsRoleMgr.instance.GetFullBodyPath(terristCharacter[i]);
            terristTextures[i].mainTexture = AssetLoader.getResource<Texture2D>(path);
        }

        // Until this flag is set, preview clicks are ignored, so no choice can be made before the
        // pictures appear.
        rendered = true;

        if(animation !=null)
            animation.Play("Breath");

        // The two sides slide 70 units in from opposite directions over half a second to their
        // resting positions.
        TweenPosition.Begin(policeTrans, duration: 0.5f, @from: new Vector3(70, 0, 0), to: Vector3.zero);
        TweenPosition.Begin(terristTrans, duration: 0.5f, @from: new Vector3(-70, 0, 0), to: Vector3.zero);
    }
    
    /// <summary>
    /// Every time the window opens, the common creater is shown and the DORSALIO creater is hidden.
    /// </summary>
    public void OnEnable()
    {
        commonCreater.gameObject.SetActive(true);
        dorsalioCreater.gameObject.SetActive(false);
    }

    void onPoliceSelected(GameObject sender)
    {
        if (!rendered) return;

        for (int i = 0; i < policeCharacter.Length; i++)
        {
            // The clicked object is matched against each preview to take the id at the same index;
            // a click matching no preview leaves the selection unchanged.
            if (policeTextures[i].gameObject == sender)
            {
                selectedPolice = policeCharacter[i];
                break;
            }
        }
    }

    void onTerristSelected(GameObject sender)
    {
        if (!rendered) return;

        for (int i = 0; i < terristCharacter.Length; i++)
        {
            if (terristTextures[i].gameObject == sender)
            {
                selectedTerrist = terristCharacter[i];
                break;
            }
        }
    }

    public override void Awake()
    {
        base.Awake();

        for (int i = 0; i < policeCharacter.Length; i++)
        {
            UIEventListener.Get(policeTextures[i].gameObject).onClick += onPoliceSelected;
            UIEventListener.Get(terristTextures[i].gameObject).onClick += onTerristSelected;
        }

        // Both sides start on their first id, so a selection exists without any click; empty
        // arrays throw here.
        selectedPolice = policeCharacter[0];
        selectedTerrist = terristCharacter[0];

        GsServer.Instance.ConnectionLost += onConnectionLost;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        // Unsubscribing from the shared server instance stops a destroyed window from receiving
        // later connection events.
        GsServer.Instance.ConnectionLost -= onConnectionLost;
    }

    void onConnectionLost(bool serverClose, ConnectionServer.State state)
    {
        UIDimmer.instance.Hide();
        ThirdPartyDelegate.Instance.DoLogin();
    }
}
