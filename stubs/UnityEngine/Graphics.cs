// Stands in for the Unity engine: textures, meshes, cameras, particles and gizmos.
// Nothing is drawn; they keep what the code sets and compute what it reads.
using System;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3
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
	}

	// Nothing is rendered, so ReadPixels has no screen to read.
	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width;
			m_Height = height;
		}

		// Nothing is rendered here, so there is no image to encode.
		public byte[] EncodeToJPG()
		{
			return new byte[0];
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}
	}

	public sealed class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];

		public Vector3[] vertices
		{
			get { return (Vector3[])m_Vertices.Clone(); }
			set
			{
				m_Vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone();
			}
		}
	}

	public sealed class MeshFilter : Component
	{
	}

	// Nothing is drawn and nothing reads a system's state, so playing, pausing and simulating do nothing.
	public sealed class ParticleSystem : Component
	{
		public void Play()
		{
		}

		public void Play(bool withChildren)
		{
		}

		public void Stop()
		{
		}

		public void Stop(bool withChildren)
		{
		}

		public void Pause()
		{
		}

		public void Simulate(float t)
		{
		}
	}

	// A perspective or orthographic camera over the whole screen, for the conversions scripts ask of it.
	public sealed class Camera : Behaviour
	{
		public Camera()
		{
			fieldOfView = 60f;
			orthographicSize = 5f;
			nearClipPlane = 0.3f;
			rect = new Rect(0f, 0f, 1f, 1f);
		}

		public static Camera[] allCameras
		{
			get { return Array.FindAll(Object.FindObjectsOfType<Camera>(), c => c.enabled); }
		}

		public float fieldOfView { get; set; }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; }
		public float nearClipPlane { get; set; }
		public int cullingMask { get; set; }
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
	}

	public sealed class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
		}
	}
}
