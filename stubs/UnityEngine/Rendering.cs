// Stands in for the Unity engine: cameras, lights, renderers, materials, textures and meshes (they hold what is set, draw nothing).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public enum DepthTextureMode { None = 0, Depth = 1 }

	public enum RenderTextureFormat { ARGB32 = 0, DefaultHDR = 9, ARGBHalf = 2, R8 = 16, RHalf = 15 }

	public enum TextureFormat { ARGB32 = 5 }

	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

	public enum FilterMode { Point = 0, Bilinear = 1 }

	public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

	public enum LightmapsMode { NonDirectional = 0, CombinedDirectional = 1 }

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture { get; set; }
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public float depth { get; set; }
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float fieldOfView { get; set; } = 60f;
		public float orthographicSize { get; set; } = 5f;
		public int cullingMask { get; set; } = -1;
		public DepthTextureMode depthTextureMode { get; set; }
		public bool useOcclusionCulling { get; set; } = true;

		public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

		/// <summary>
		/// Render draws nothing in this stub, unlike Unity, where it renders the camera's view into
		/// its target.
		/// </summary>
		public void Render() { }

		float Aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } }

		Vector2 HalfExtent(float distance)
		{
			var h = distance * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(h * Aspect, h);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var t = transform;
			var v = Quaternion.Inverse(t.rotation) * (position - t.position);
			var half = HalfExtent(v.z);
			float nx = half.x == 0f ? 0f : v.x / half.x, ny = half.y == 0f ? 0f : v.y / half.y;
			return new Vector3((nx + 1f) * 0.5f * pixelWidth, (ny + 1f) * 0.5f * pixelHeight, v.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			var half = HalfExtent(position.z);
			var v = new Vector3((position.x * 2f - 1f) * half.x, (position.y * 2f - 1f) * half.y, position.z);
			return transform.position + transform.rotation * v;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			var near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(near, near - transform.position);
		}
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
		public int cullingMask { get; set; } = -1;
	}

	public class Renderer : Component
	{
		Material[] shared = new Material[0];
		bool instanced;

		public bool enabled { get; set; } = true;
		public int lightmapIndex { get; set; } = -1;
		public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);
		public bool receiveShadows { get; set; } = true;
		public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;

		public Material sharedMaterial
		{
			get { return shared.Length > 0 ? shared[0] : null; }
			set { shared = new[] { value }; instanced = false; }
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])shared.Clone(); }
			set { shared = value == null ? new Material[0] : (Material[])value.Clone(); instanced = false; }
		}

		public Material material
		{
			get { return materials.Length > 0 ? shared[0] : null; }
			set { sharedMaterial = value; instanced = true; }
		}

		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					for (int i = 0; i < shared.Length; i++)
						if (shared[i] != null) shared[i] = new Material(shared[i]);
					instanced = true;
				}
				return (Material[])shared.Clone();
			}
			set { sharedMaterials = value; instanced = true; }
		}

		internal override void AfterClone()
		{
			shared = (Material[])shared.Clone();
			instanced = false;
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
	}

	public class ParticleSystemRenderer : Renderer { }

	public class Projector : Behaviour { }

	public class LODGroup : Component
	{
		public void ForceLOD(int index) { }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
		/// <summary>
		/// mesh hands back the same object as sharedMesh in this stub, unlike Unity, where the
		/// first read of mesh makes a copy of the shared mesh that only this filter uses.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class Material : Object
	{
		readonly Dictionary<int, object> properties = new Dictionary<int, object>();

		internal Material() { }

		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			renderQueue = source.renderQueue;
			properties = new Dictionary<int, object>(source.properties);
		}

		public Shader shader { get; set; }

		public int renderQueue { get; set; } = 2000;

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		T Get<T>(int id) { object v; return properties.TryGetValue(id, out v) && v is T ? (T)v : default(T); }

		public void SetFloat(string name, float value) { properties[Shader.PropertyToID(name)] = value; }
		public void SetFloat(int nameID, float value) { properties[nameID] = value; }
		public void SetColor(string name, Color value) { properties[Shader.PropertyToID(name)] = value; }
		public void SetColor(int nameID, Color value) { properties[nameID] = value; }
		public Color GetColor(string name) { return Get<Color>(Shader.PropertyToID(name)); }
		public void SetVector(string name, Vector4 value) { properties[Shader.PropertyToID(name)] = value; }
		public void SetVector(int nameID, Vector4 value) { properties[nameID] = value; }
		public void SetTexture(string name, Texture value) { properties[Shader.PropertyToID(name)] = value; }
		public void SetTexture(int nameID, Texture value) { properties[nameID] = value; }
		Texture GetTexture(string name) { return Get<Texture>(Shader.PropertyToID(name)); }
		public void SetTextureScale(string name, Vector2 value) { properties[Shader.PropertyToID(name + "_ST.scale")] = value; }
		public void SetTextureOffset(string name, Vector2 value) { properties[Shader.PropertyToID(name + "_ST.offset")] = value; }
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		internal Shader() { }

		/// <summary>
		/// isSupported is always true in this stub, unlike Unity, which gives false for a shader
		/// that cannot run on the current hardware.
		/// </summary>
		public bool isSupported { get { return true; } }

		public static int PropertyToID(string name)
		{
			lock (ids)
			{
				int id;
				if (!ids.TryGetValue(name, out id)) ids[name] = id = ids.Count + 1;
				return id;
			}
		}

		/// <summary>
		/// Find makes and caches a new Shader for any name in this stub, unlike Unity, which gives
		/// null when no shader has that name.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s;
			if (!shaders.TryGetValue(name, out s) || !s) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Texture : Object
	{
		internal Texture() { }

		public int width { get; internal set; }
		public int height { get; internal set; }
		public TextureWrapMode wrapMode { get; set; }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public int anisoLevel { get; set; } = 1;
	}

	public class Texture2D : Texture
	{
		internal Texture2D() { }

		/// <summary>
		/// The format and mipmap arguments are ignored in this stub, unlike Unity, where they set
		/// the pixel format and the mip chain.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// LoadImage only reads the width and height from a PNG or JPEG header and keeps no pixels
		/// in this stub, unlike Unity, which decodes the whole image into the texture.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (!ImageSize(data, out w, out h)) return false;
			width = w;
			height = h;
			return true;
		}

		static bool ImageSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null) return false;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return true;
			}
			if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
			int i = 2;
			while (i + 9 < d.Length)
			{
				if (d[i] != 0xFF) return false;
				int marker = d[i + 1];
				int len = (d[i + 2] << 8) | d[i + 3];
				if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
				{
					h = (d[i + 5] << 8) | d[i + 6];
					w = (d[i + 7] << 8) | d[i + 8];
					return true;
				}
				i += 2 + len;
			}
			return false;
		}
	}

	public class RenderTexture : Texture
	{
		bool created;

		internal RenderTexture() { }

		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.ARGB32) { }

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width;
			this.height = height;
			this.depth = depth;
			this.format = format;
		}

		public static RenderTexture active { get; set; }

		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }
		public int antiAliasing { get; set; } = 1;
		public bool generateMips { get; set; }
		public bool useMipMap { get; set; }

		public bool Create() { created = true; return true; }
		public bool IsCreated() { return created; }
		public void Release() { created = false; }

		/// <summary>
		/// GetTemporary builds a new texture on every call in this stub, unlike Unity, which hands
		/// out textures from a pool and can reuse ones given back by ReleaseTemporary.
		/// </summary>
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
		{
			var rt = new RenderTexture(width, height, depthBuffer, format) { name = "TempBuffer" };
			rt.Create();
			return rt;
		}

		public static void ReleaseTemporary(RenderTexture temp)
		{
			if (temp != null) temp.Release();
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public int[] triangles { get; set; } = new int[0];

		public void Clear()
		{
			vertices = new Vector3[0];
			triangles = new int[0];
		}

		public void UploadMeshData(bool markNoLongerReadable) { }
	}

	public class Font : Object
	{
		internal Font() { }
	}

	public static class Graphics
	{
		/// <summary>
		/// Blit copies nothing in this stub, unlike Unity, which draws the source into dest,
		/// through the material when one is given.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest) { }

		public static void Blit(Texture source, RenderTexture dest, Material mat) { }

		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
	}

	public static class RenderSettings
	{
		public static Rendering.AmbientMode ambientMode { get; set; }
		public static Color ambientSkyColor { get; set; }
		public static Color ambientEquatorColor { get; set; }
		public static Color ambientGroundColor { get; set; }
		public static Color ambientLight { get; set; }
		public static float ambientIntensity { get; set; } = 1f;
		public static Rendering.DefaultReflectionMode defaultReflectionMode { get; set; }
		public static int defaultReflectionResolution { get; set; } = 128;
		public static int reflectionBounces { get; set; } = 1;
		public static float reflectionIntensity { get; set; } = 1f;
		public static float flareFadeSpeed { get; set; } = 3f;
		public static float flareStrength { get; set; } = 1f;
		public static float haloStrength { get; set; } = 0.5f;
		public static bool fog { get; set; }
		public static Color fogColor { get; set; }
		public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
		public static float fogDensity { get; set; } = 0.01f;
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; } = 300f;
		public static Material skybox { get; set; }
	}

	public sealed class LightmapData
	{
		public Texture2D lightmapFar { get; set; }
		public Texture2D lightmapNear { get; set; }
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
		public static LightmapsMode lightmapsMode { get; set; }
	}
}

namespace UnityEngine.Rendering
{
	public enum AmbientMode { Skybox = 0, Trilight = 1 }

	public enum ShadowCastingMode { Off = 0, On = 1 }

	public enum DefaultReflectionMode { Skybox = 0, Custom = 1 }
}
