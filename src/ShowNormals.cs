/*
 * When gizmos are drawn, marks each vertex of the object's mesh with a small sphere and a ray
 * along its normal, both in world space.
 */
using UnityEngine;
[ExecuteInEditMode]
public class ShowNormals : MonoBehaviour {
	Mesh mesh;
	
	[ExecuteInEditMode]
	public void Start(){
		if(GetComponent<MeshFilter>()!=null){
			mesh=GetComponent<MeshFilter>().sharedMesh;
		}
		if(mesh==null){
			mesh=GetComponent<SkinnedMeshRenderer>().sharedMesh;
		}
		
	}
	
	public void OnDrawGizmos() {
		Color[] colors={Color.red,Color.blue,Color.gray,Color.cyan,Color.green,Color.magenta,Color.yellow};
		for(int i=0;i<mesh.vertices.Length;i++){
			Vector3 pos=mesh.vertices[i];
			Vector3 normal=mesh.normals[i];
			Gizmos.color=colors[i%colors.Length];
			// A random nudge on each draw keeps vertices at the same position from drawing exactly
			// on top of one another.
			Vector3 offset=Random.insideUnitSphere*0.005f;
			Gizmos.DrawSphere(transform.TransformPoint(pos+offset),0.005f);
			Gizmos.DrawRay(transform.TransformPoint(pos+offset),
				transform.localToWorldMatrix*normal);
		}
    }
}
