// Stand-in for MeshCombineUtility, the helper from Unity's standard assets that CombineChildren
// calls: it merges mesh instances into one mesh, each moved by its transform.
using System.Collections.Generic;
using UnityEngine;

public class MeshCombineUtility
{
	/// <summary>A struct, so a filled-in instance is copied when it is stored.</summary>
	public struct MeshInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	/// <summary>One mesh holding every instance's vertices moved by its transform and the triangles of
	/// its sub-mesh, re-indexed. Strips are not made: the triangles are kept as a list.</summary>
	public static Mesh Combine(MeshInstance[] combines, bool generateStrips)
	{
		var vertices = new List<Vector3>();
		var triangles = new List<int>();
		foreach (MeshInstance c in combines)
		{
			if (c.mesh == null) continue;
			int offset = vertices.Count;
			foreach (Vector3 v in c.mesh.vertices) vertices.Add(c.transform.MultiplyPoint(v));
			foreach (int i in c.mesh.GetTriangles(c.subMeshIndex)) triangles.Add(i + offset);
		}
		var mesh = new Mesh { name = "Combined Mesh", vertices = vertices.ToArray() };
		mesh.SetTriangles(triangles.ToArray(), 0);
		return mesh;
	}
}
