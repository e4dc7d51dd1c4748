/*
 * Swaps an object between a high and a low mesh by its squared distance to a shared static camera.
 * The check runs at Start and each FixedUpdate, and also in the editor. It does nothing until
 * LodCamera is assigned. Skinned meshes also drop to one-bone skinning when low.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Lod : MonoBehaviour
{
    private MeshFilter cachedMeshFilter;
    private int disSqr;
    private Transform curTrans;
    private static Camera lodCamera;
    public static Transform cacheCameraTrans;
    public Mesh mesheLow;
    public Mesh mesheHigh;
    private SkinnedMeshRenderer meshRender;
    private int selectedLevel;

    public void Awake()
    {
        this.meshRender = base.GetComponent<SkinnedMeshRenderer>();
        if (this.meshRender != null)
        {
            // 0x24 is 36, a 6-unit switch distance for skinned meshes; 0x19 (25) below gives 5
            // units for mesh filters.
            this.disSqr = 0x24;
        }
        else
        {
            this.cachedMeshFilter = base.GetComponent<MeshFilter>();
            this.disSqr = 0x19;
        }
        this.curTrans = base.transform;
        // -1 matches neither level, so the first RefreshMesh always assigns a mesh.
        this.selectedLevel = -1;
    }

    [ExecuteInEditMode]
    public void FixedUpdate()
    {
        this.RefreshMesh();
    }

    public static Camera LodCamera
    {
        get
        {
            return lodCamera;
        }
        set
        {
            lodCamera = value;
            // Setting the camera also caches its transform for RefreshMesh; assigning null stops
            // refreshing.
            cacheCameraTrans = (lodCamera == null) ? null : lodCamera.transform;
        }
    }

    private void RefreshMesh()
    {
        if (lodCamera == null)
        {
            return;
        }
        float sqrMagnitude = (cacheCameraTrans.position - this.curTrans.position).sqrMagnitude;
        // Comparing squared values avoids a square root. A skinned mesh 7 units away gives 49 > 36
        // and goes low; exactly at the limit it stays high.
        if (sqrMagnitude > this.disSqr)
        {
            // Level 2 is low and 1 is high. A mesh is reassigned only when the level changes.
            if (this.selectedLevel != 2)
            {
                this.selectedLevel = 2;
                if (this.meshRender != null)
                {
                    this.meshRender.sharedMesh = this.mesheLow;
                    this.meshRender.quality = SkinQuality.Bone1;
                }
                else
                {
                    this.cachedMeshFilter.sharedMesh = this.mesheLow;
                }
            }
        }
        else if (this.selectedLevel != 1)
        {
            this.selectedLevel = 1;
            if (this.meshRender != null)
            {
                this.meshRender.sharedMesh = this.mesheHigh;
                this.meshRender.quality = SkinQuality.Bone2;
            }
            else
            {
                this.cachedMeshFilter.sharedMesh = this.mesheHigh;
            }
        }
    }

    public void Start()
    {
        this.RefreshMesh();
    }
}
