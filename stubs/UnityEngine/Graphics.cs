// Stand-in for the Unity engine (UnityEngine): textures with real pixels, sprites, renderers, the
// orthographic camera, the screen, animators, audio and 2D colliders. There is no renderer: nothing is drawn.
using System;
using System.IO;
using System.Linq;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3 }

	// Pixels are kept row by row from the bottom, as the engine keeps them.
	public class Texture2D : Object
	{
		Color[] pixels;
		public int width { get; }
		public int height { get; }
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
		/// <summary>
		/// The format and mipmap arguments are ignored in this stub, so every texture keeps plain
		/// colours with no mipmaps, unlike Unity, which builds the texture in the format asked for.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && x < width && y >= 0 && y < height) pixels[y * width + x] = color;
		}
		public Color[] GetPixels() => (Color[])pixels.Clone();
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			var block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				Array.Copy(pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
			return block;
		}
		public void SetPixels(Color[] colors) => Array.Copy(colors, pixels, pixels.Length);
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel)
		{
			for (int j = 0; j < blockHeight; j++)
				Array.Copy(colors, j * blockWidth, pixels, (y + j) * width + x, blockWidth);
		}
		/// <summary>
		/// Apply does nothing in this stub, unlike Unity, where it uploads the changed pixels to
		/// the GPU.
		/// </summary>
		public void Apply() { }
		// No renderer: the screen read is blank (opaque black).
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, new Color(0f, 0f, 0f));
		}
		public byte[] EncodeToPNG()
		{
			var data = new byte[width * height * 4];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[(height - 1 - y) * width + x];
					int i = (y * width + x) * 4;
					data[i] = Byte(c.r); data[i + 1] = Byte(c.g); data[i + 2] = Byte(c.b); data[i + 3] = Byte(c.a);
				}
			using var stream = new MemoryStream();
			new ImageWriter().WritePng(data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
			return stream.ToArray();
		}
		static byte Byte(float f) => (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f);

		internal static Texture2D Decode(byte[] bytes)
		{
			ImageResult image = ImageResult.FromMemory(bytes, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			var tex = new Texture2D(image.Width, image.Height);
			for (int y = 0; y < image.Height; y++)
				for (int x = 0; x < image.Width; x++)
				{
					int i = ((image.Height - 1 - y) * image.Width + x) * 4;
					tex.pixels[y * image.Width + x] = new Color(image.Data[i] / 255f, image.Data[i + 1] / 255f, image.Data[i + 2] / 255f, image.Data[i + 3] / 255f);
				}
			return tex;
		}
	}

	// A part of a texture, 100 pixels to a world unit.
	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		/// <summary>
		/// The pivot is ignored and not kept in this stub, unlike Unity, whose sprite keeps it and
		/// places itself around it.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
	}

	public class Material { public Color color = Color.white; }

	public class Renderer : Behaviour
	{
		Material shared;
		public int sortingOrder;
		public Material material => shared ??= new Material();
		internal override Component Copy()
		{
			var copy = (Renderer)base.Copy();
			if (shared != null) copy.shared = new Material { color = shared.color };
			return copy;
		}
	}

	public class SpriteRenderer : Renderer { public Sprite sprite; }

	public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3 }

	public static class Screen
	{
		public static int width = 800, height = 480;
		public static ScreenOrientation orientation;
	}

	// An orthographic camera looking along +z.
	public class Camera : Behaviour
	{
		float fixedAspect;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public float orthographicSize = 5f;
		public float aspect
		{
			get => fixedAspect > 0f ? fixedAspect : rect.width * Screen.width / (rect.height * Screen.height);
			set => fixedAspect = value;
		}
		public static Camera main => StandIn.scene.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float u = (p.x - rect.x * Screen.width) / (rect.width * Screen.width) * 2f - 1f;
			float v = (p.y - rect.y * Screen.height) / (rect.height * Screen.height) * 2f - 1f;
			return new Vector3(c.x + u * orthographicSize * aspect, c.y + v * orthographicSize, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float u = (p.x - c.x) / (orthographicSize * aspect), v = (p.y - c.y) / orthographicSize;
			return new Vector3(rect.x * Screen.width + (u + 1f) / 2f * rect.width * Screen.width, rect.y * Screen.height + (v + 1f) / 2f * rect.height * Screen.height, p.z - c.z);
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		// The state last asked for.
		public string state;
		/// <summary>
		/// Play only records the state name and logs it in this stub, and the layer and
		/// normalizedTime are ignored. In Unity the Animator plays that state's animation.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName;
			StandIn.Say("Animator " + gameObject.name + " plays " + stateName);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayDelayed(float delay) => StandIn.Say("AudioSource " + gameObject.name + " plays in " + delay + " s");
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => StandIn.Say("PlayClipAtPoint " + clip.name);
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class Collider2D : Behaviour { public bool isTrigger; }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		/// <summary>
		/// The box ignores the transform's rotation and has no offset in this stub, so overlaps and
		/// hits are tested on world-aligned boxes, unlike Unity's 2D colliders, which turn with the
		/// object.
		/// </summary>
		Vector2 half => new Vector2(Math.Abs(size.x * transform.lossyScale.x) / 2f, Math.Abs(size.y * transform.lossyScale.y) / 2f);
		internal bool Contains(Vector3 p) => Math.Abs(p.x - transform.position.x) <= half.x && Math.Abs(p.y - transform.position.y) <= half.y;
		internal bool Overlaps(BoxCollider2D o)
		{
			Vector3 d = transform.position - o.transform.position;
			return Math.Abs(d.x) < half.x + o.half.x && Math.Abs(d.y) < half.y + o.half.y;
		}
	}

	public static class LayerMask
	{
		public static string LayerToName(int layer) => StandIn.layers[layer];
	}
}

namespace UnityEngine.UI
{
	public class GraphicRaycaster : Behaviour
	{
		public enum BlockingObjects { None, All = 3 }
		public BlockingObjects blockingObjects;
	}
}
