// Stand-in for the Unity engine: renderers, materials, textures, TextMesh and ParticleSystem. Nothing is
// drawn; they keep the state that scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		// Replaced whole, never changed in place (an Instantiate copy shares the array).
		private Material[] mats = new Material[0];

		public bool enabled { get; set; } = true;

		public Material sharedMaterial
		{
			get { return mats.Length > 0 ? mats[0] : null; }
			set
			{
				Material[] m = mats.Length > 0 ? (Material[])mats.Clone() : new Material[1];
				m[0] = value;
				mats = m;
			}
		}

		// As in Unity, the first read gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				Material shared = sharedMaterial;
				if (shared == null || !ReferenceEquals(shared.instanceFor, this))
				{
					Material copy = shared != null ? new Material(shared) : new Material(Shader.Find("Diffuse"));
					copy.name = (shared != null ? shared.name : "Default-Material") + " (Instance)";
					copy.instanceFor = this;
					sharedMaterial = copy;
				}
				return mats[0];
			}
			set { sharedMaterial = value; }
		}

		public Material[] materials
		{
			get { return (Material[])mats.Clone(); }
			set { mats = (Material[])value.Clone(); }
		}

		// The object's unit box, scaled and turned as its transform.
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale * 0.5f;
				return Bounds.Around(transform.position, transform.rotation, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
	}

	public sealed class Shader : Object
	{
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		// Shader properties by name ("name.offset" / "name.scale" for a texture's placement). A copy made
		// field by field shares the table until it writes: owner tells whose table it is.
		private Dictionary<string, object> properties = new Dictionary<string, object>();
		private Material owner;
		// The renderer whose material getter made this copy.
		internal Renderer instanceFor;

		private Material() { }

		public Material(Shader shader)
		{
			this.shader = shader;
			owner = this;
		}

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			properties = new Dictionary<string, object>(source.properties);
			owner = this;
		}

		public Shader shader { get; set; }

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public Vector2 mainTextureOffset
		{
			get { return GetTextureOffset("_MainTex"); }
			set { SetTextureOffset("_MainTex", value); }
		}

		public Vector2 mainTextureScale
		{
			get { return GetTextureScale("_MainTex"); }
			set { SetTextureScale("_MainTex", value); }
		}

		private T Get<T>(string key, T fallback)
		{
			object v;
			return properties.TryGetValue(key, out v) ? (T)v : fallback;
		}

		private void Set(string key, object value)
		{
			if (!ReferenceEquals(owner, this))
			{
				properties = new Dictionary<string, object>(properties);
				owner = this;
			}
			properties[key] = value;
		}

		public void SetFloat(string propertyName, float value) { Set(propertyName, value); }
		public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
		public void SetColor(string propertyName, Color value) { Set(propertyName, value); }
		public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
		public void SetTexture(string propertyName, Texture value) { Set(propertyName, value); }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
		public void SetTextureOffset(string propertyName, Vector2 value) { Set(propertyName + ".offset", value); }
		public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + ".offset", Vector2.zero); }
		public void SetTextureScale(string propertyName, Vector2 value) { Set(propertyName + ".scale", value); }
		public Vector2 GetTextureScale(string propertyName) { return Get(propertyName + ".scale", Vector2.one); }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		private Texture2D() { }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public class ParticleSystem : Component
	{
		// Playing from the start, as with Unity's default "play on awake"; a looping system plays until
		// stopped.
		public bool isPlaying { get; private set; } = true;
		public bool enableEmission { get; set; } = true;

		public void Play(bool withChildren = true) { isPlaying = true; }
		public void Stop(bool withChildren = true) { isPlaying = false; }
		public bool IsAlive(bool withChildren = true) { return isPlaying; }
	}
}
