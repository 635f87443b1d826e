/*
 * Merges the meshes under this object, its own included, into combined meshes grouped by shared
 * material, once at Start. Each enabled renderer's mesh and material slot becomes a
 * MeshCombineUtility.MeshInstance filed under its material in a hashtable, and that renderer is
 * then disabled. With a single material the combined mesh goes on this object; otherwise each
 * material gets a new child object holding its own combined mesh.
 */
using System.Collections;

[UnityEngine.AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : UnityEngine.MonoBehaviour {
	// Use this for initialization
	void Start () {
		UnityEngine.Component[] filters = GetComponentsInChildren(typeof(UnityEngine.MeshFilter));
		UnityEngine.Matrix4x4 myTransform = transform.worldToLocalMatrix;
		System.Collections.Hashtable materialToMesh = (new System.Collections.Hashtable());
		for (int i=0;i<filters.Length;i++) {
			UnityEngine.MeshFilter filter = (UnityEngine.MeshFilter)filters[i];
			UnityEngine.Renderer curRenderer = filters[i].renderer;
			MeshCombineUtility.MeshInstance instance = new MeshCombineUtility.MeshInstance();
			instance.mesh = filter.sharedMesh;
			if (curRenderer != null && curRenderer.enabled && instance.mesh != null) {
				// Child world matrix times this object's world-to-local matrix puts the vertices
				// in this object's local space, so the combined mesh renders in place under this
				// transform.
				instance.transform = myTransform * filter.transform.localToWorldMatrix;
				UnityEngine.Material[] materials = curRenderer.sharedMaterials;
				for (int m=0;m<materials.Length;m++) {
					// Clamps to the last submesh: a renderer with 3 materials on a 2-submesh mesh
					// maps slot 2 to submesh 1.
					instance.subMeshIndex = System.Math.Min(m, instance.mesh.subMeshCount - 1);
					System.Collections.ArrayList objects = (System.Collections.ArrayList)materialToMesh[materials[m]];
					if (objects != null) {
						objects.Add(instance);
					}
					else {
						objects = new System.Collections.ArrayList ();
						objects.Add(instance);
						materialToMesh.Add(materials[m], objects);
					}
				}
				
				// The source renderer is hidden so its geometry does not draw again beside the
				// combined mesh.
				curRenderer.enabled = false;
			}
		}
		
		foreach (System.Collections.DictionaryEntry de in materialToMesh) {
			System.Collections.ArrayList elements = (System.Collections.ArrayList)de.Value;
			MeshCombineUtility.MeshInstance[] instances = (MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance));
			
			// We have a maximum of one material, so just attach the mesh to our own game object
			if (materialToMesh.Count == 1) {
				// Make sure we have a mesh filter & renderer
				if (GetComponent(typeof(UnityEngine.MeshFilter)) == null)
					gameObject.AddComponent(typeof(UnityEngine.MeshFilter));
				if (!GetComponent("MeshRenderer"))
					gameObject.AddComponent("MeshRenderer");
	
				UnityEngine.MeshFilter filter = (UnityEngine.MeshFilter)GetComponent(typeof(UnityEngine.MeshFilter));
				filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
				renderer.material = (UnityEngine.Material)de.Key;
				renderer.enabled = true;
			}
			// We have multiple materials to take care of, build one mesh / gameobject for each material
			// and parent it to this object
			else {
				// An identity local transform keeps vertices that are already in this object's
				// local space where they were.
				UnityEngine.GameObject go = new UnityEngine.GameObject("Combined mesh");
				go.transform.parent = transform;
				go.transform.localScale = UnityEngine.Vector3.one;
				go.transform.localRotation = UnityEngine.Quaternion.identity;
				go.transform.localPosition = UnityEngine.Vector3.zero;
				go.AddComponent(typeof(UnityEngine.MeshFilter));
				go.AddComponent("MeshRenderer");
				go.renderer.material = (UnityEngine.Material)de.Key;
				UnityEngine.MeshFilter filter = (UnityEngine.MeshFilter)go.GetComponent(typeof(UnityEngine.MeshFilter));
				filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
			}
		}
	}
	
	/// <summary>
	/// Passed to MeshCombineUtility.Combine for every combined mesh.
	/// </summary>
	public bool generateTriangleStrips = true;
}
