// Stand-ins for Unity's plain components and assets: they hold state and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		public Material sharedMaterial
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { sharedMaterials = new[] { value }; }
		}
		public Material material
		{
			get { return materials[0]; }
			set { sharedMaterial = value; }
		}
		/// <summary>The first read gives this renderer its own copies, which it uses from then on.</summary>
		public Material[] materials
		{
			get
			{
				if (sharedMaterials.Length == 0) sharedMaterials = new Material[1];
				for (int i = 0; i < sharedMaterials.Length; i++)
					if (sharedMaterials[i] == null || sharedMaterials[i].owner != this) sharedMaterials[i] = (sharedMaterials[i] ?? new Material()).Copy(this);
				return sharedMaterials;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		public Color color = Color.white;
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return textures.TryGetValue(propertyName, out Texture t) ? t : null; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero; }

		internal Renderer owner;
		internal Material Copy(Renderer owner)
		{
			var m = new Material { name = name, color = color, owner = owner };
			foreach (var t in textures) m.textures[t.Key] = t.Value;
			foreach (var o in offsets) m.offsets[o.Key] = o.Value;
			return m;
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		readonly int width;
		readonly Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
		public void Apply() { }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		readonly List<int[]> subMeshes = new List<int[]> { new int[0] };
		public int subMeshCount { get { return subMeshes.Count; } set { while (subMeshes.Count < value) subMeshes.Add(new int[0]); } }
		public int[] GetTriangles(int submesh) { return subMeshes[submesh]; }
		public void SetTriangles(int[] triangles, int submesh) { subMeshes[submesh] = triangles; }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class Projector : Behaviour
	{
		public Material material;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Animation : Behaviour
	{
		string playing;
		/// <summary>
		/// Play always returns true here; Unity returns false when no clip of that name exists.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation) { playing = animation; }
		public void Stop() { playing = null; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		/// <summary>
		/// PlayOneShot ignores its clip here; Unity plays it.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}
}
