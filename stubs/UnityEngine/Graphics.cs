// Stands in for the Unity engine: textures, sprites, meshes, cameras, particles and gizmos.
// Nothing is drawn; they keep what the code sets and compute what it reads.
using System;

namespace UnityEngine
{
	public enum TextureFormat
	{
		Alpha8 = 1,
		ARGB4444 = 2,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5,
		RGB565 = 7
	}

	public enum FilterMode
	{
		Point = 0,
		Bilinear = 1,
		Trilinear = 2
	}

	public enum TextureWrapMode
	{
		Repeat = 0,
		Clamp = 1
	}

	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		public virtual int width
		{
			get { return m_Width; }
			set { m_Width = value; }
		}

		public virtual int height
		{
			get { return m_Height; }
			set { m_Height = value; }
		}

		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; }
	}

	// Pixels are kept in memory; ReadPixels has no screen to read and leaves them as they are.
	public sealed class Texture2D : Texture
	{
		Color32[] m_Pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width;
			m_Height = height;
			this.format = format;
			m_Pixels = new Color32[Math.Max(0, width * height)];
		}

		public TextureFormat format { get; private set; }

		public Color GetPixel(int x, int y)
		{
			if (m_Pixels.Length == 0)
				return Color.clear;
			x = Mathf.Clamp(x, 0, m_Width - 1);
			y = Mathf.Clamp(y, 0, m_Height - 1);
			return m_Pixels[y * m_Width + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < m_Width && y < m_Height)
				m_Pixels[y * m_Width + x] = color;
		}

		public Color[] GetPixels()
		{
			Color[] result = new Color[m_Pixels.Length];
			for (int i = 0; i < result.Length; i++)
				result[i] = m_Pixels[i];
			return result;
		}

		public void SetPixels(Color[] colors)
		{
			for (int i = 0; i < colors.Length && i < m_Pixels.Length; i++)
				m_Pixels[i] = colors[i];
		}

		public Color32[] GetPixels32()
		{
			return (Color32[])m_Pixels.Clone();
		}

		public void SetPixels32(Color32[] colors)
		{
			Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length));
		}

		public bool Resize(int width, int height)
		{
			m_Width = width;
			m_Height = height;
			m_Pixels = new Color32[Math.Max(0, width * height)];
			return true;
		}

		// Nothing is rendered here, so there is no image to encode.
		public byte[] EncodeToJPG()
		{
			return new byte[0];
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
		}

		public void Apply()
		{
		}

		public void Apply(bool updateMipmaps)
		{
		}

		public void Apply(bool updateMipmaps, bool makeNoLongerReadable)
		{
		}
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }

		public Bounds bounds
		{
			get
			{
				Vector2 size = rect.size / pixelsPerUnit;
				Vector2 offset = pivot / pixelsPerUnit;
				return new Bounds(new Vector3(size.x / 2f - offset.x, size.y / 2f - offset.y, 0f), new Vector3(size.x, size.y, 0f));
			}
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return Create(texture, rect, pivot, 100f);
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Sprite sprite = new Sprite();
			sprite.texture = texture;
			sprite.rect = rect;
			sprite.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
			sprite.pixelsPerUnit = pixelsPerUnit;
			return sprite;
		}
	}

	public sealed class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];
		Bounds m_Bounds;

		public Vector3[] vertices
		{
			get { return (Vector3[])m_Vertices.Clone(); }
			set
			{
				m_Vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone();
				RecalculateBounds();
			}
		}

		public int vertexCount
		{
			get { return m_Vertices.Length; }
		}

		public int[] triangles { get; set; }
		public Vector3[] normals { get; set; }
		public Vector2[] uv { get; set; }
		public Color[] colors { get; set; }

		public Bounds bounds
		{
			get { return m_Bounds; }
			set { m_Bounds = value; }
		}

		public void RecalculateBounds()
		{
			if (m_Vertices.Length == 0)
			{
				m_Bounds = new Bounds();
				return;
			}
			Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
			foreach (Vector3 v in m_Vertices)
				b.Encapsulate(v);
			m_Bounds = b;
		}

		public void RecalculateNormals()
		{
		}

		public void Clear()
		{
			m_Vertices = new Vector3[0];
			triangles = null;
			normals = null;
			uv = null;
			colors = null;
			m_Bounds = new Bounds();
		}
	}

	public sealed class MeshFilter : Component
	{
		Mesh m_Mesh;

		public Mesh sharedMesh
		{
			get { return m_Mesh; }
			set { m_Mesh = value; }
		}

		// As in Unity, reading mesh gives this filter its own copy of a shared mesh.
		public Mesh mesh
		{
			get
			{
				if (m_Mesh != null && !m_Own)
				{
					Mesh copy = Object.Instantiate(m_Mesh);
					copy.name = m_Mesh.name + " Instance";
					m_Mesh = copy;
					m_Own = true;
				}
				return m_Mesh;
			}
			set
			{
				m_Mesh = value;
				m_Own = true;
			}
		}

		bool m_Own;
	}

	public sealed class ParticleSystem : Component
	{
		bool m_Playing;
		bool m_Paused;

		public bool isPlaying
		{
			get { return m_Playing && !m_Paused; }
		}

		public bool isPaused
		{
			get { return m_Paused; }
		}

		public bool isStopped
		{
			get { return !m_Playing; }
		}

		public void Play()
		{
			Play(true);
		}

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem ps in Systems(withChildren))
			{
				ps.m_Playing = true;
				ps.m_Paused = false;
			}
		}

		public void Stop()
		{
			Stop(true);
		}

		public void Stop(bool withChildren)
		{
			foreach (ParticleSystem ps in Systems(withChildren))
			{
				ps.m_Playing = false;
				ps.m_Paused = false;
			}
		}

		public void Pause()
		{
			foreach (ParticleSystem ps in Systems(true))
				if (ps.m_Playing)
					ps.m_Paused = true;
		}

		// Moves the systems to time t of their effect, leaving them paused there.
		public void Simulate(float t)
		{
			Simulate(t, true, true);
		}

		public void Simulate(float t, bool withChildren)
		{
			Simulate(t, withChildren, true);
		}

		public void Simulate(float t, bool withChildren, bool restart)
		{
			foreach (ParticleSystem ps in Systems(withChildren))
			{
				ps.m_Playing = true;
				ps.m_Paused = true;
			}
		}

		public void Clear()
		{
		}

		public void Clear(bool withChildren)
		{
		}

		public bool IsAlive()
		{
			return m_Playing;
		}

		ParticleSystem[] Systems(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
		}
	}

	public enum CameraClearFlags
	{
		Skybox = 1,
		Color = 2,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

	// A perspective or orthographic camera over the whole screen, for the conversions scripts ask of it.
	public sealed class Camera : Behaviour
	{
		public Camera()
		{
			fieldOfView = 60f;
			orthographicSize = 5f;
			nearClipPlane = 0.3f;
			farClipPlane = 1000f;
			rect = new Rect(0f, 0f, 1f, 1f);
		}

		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType<Camera>())
					if (c.enabled && c.CompareTag("MainCamera"))
						return c;
				return null;
			}
		}

		public static Camera current
		{
			get { return null; }
		}

		public static Camera[] allCameras
		{
			get { return Array.FindAll(Object.FindObjectsOfType<Camera>(), c => c.enabled); }
		}

		public float fieldOfView { get; set; }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; }
		public float nearClipPlane { get; set; }
		public float farClipPlane { get; set; }
		public float depth { get; set; }
		public int cullingMask { get; set; }
		public Color backgroundColor { get; set; }
		public CameraClearFlags clearFlags { get; set; }
		public Rect rect { get; set; }

		public int pixelWidth
		{
			get { return (int)(Screen.width * rect.width); }
		}

		public int pixelHeight
		{
			get { return (int)(Screen.height * rect.height); }
		}

		public float aspect
		{
			get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; }
		}

		// From screen pixels to the view space point at distance z in front of the camera.
		Vector3 ScreenToView(Vector3 position)
		{
			float nx = (position.x - Screen.width * rect.x) / pixelWidth * 2f - 1f;
			float ny = (position.y - Screen.height * rect.y) / pixelHeight * 2f - 1f;
			float halfHeight = orthographic ? orthographicSize : position.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(nx * halfHeight * aspect, ny * halfHeight, position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * ScreenToView(position);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 view = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfHeight = orthographic ? orthographicSize : view.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			if (halfHeight == 0f)
				return new Vector3(0f, 0f, view.z);
			float nx = view.x / (halfHeight * aspect);
			float ny = view.y / halfHeight;
			return new Vector3((nx + 1f) / 2f * pixelWidth + Screen.width * rect.x, (ny + 1f) / 2f * pixelHeight + Screen.height * rect.y, view.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return ScreenToWorldPoint(ViewportToScreenPoint(position));
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			return ScreenToViewportPoint(WorldToScreenPoint(position));
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			return new Vector3(position.x * pixelWidth + Screen.width * rect.x, position.y * pixelHeight + Screen.height * rect.y, position.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3((position.x - Screen.width * rect.x) / pixelWidth, (position.y - Screen.height * rect.y) / pixelHeight, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			if (orthographic)
				return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), transform.forward);
			Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, 1f));
			return new Ray(transform.position, far - transform.position);
		}

		public Ray ViewportPointToRay(Vector3 position)
		{
			return ScreenPointToRay(ViewportToScreenPoint(position));
		}
	}

	public sealed class Gizmos
	{
		public static Color color { get; set; }
		public static Matrix4x4 matrix { get; set; }

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}

		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
		}

		public static void DrawCube(Vector3 center, Vector3 size)
		{
		}

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}

		public static void DrawSphere(Vector3 center, float radius)
		{
		}

		public static void DrawRay(Vector3 from, Vector3 direction)
		{
		}
	}
}
