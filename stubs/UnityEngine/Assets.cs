// Stand-in for Unity's assets and output devices: textures, shaders, materials, audio (PlayOneShot
// prints the clip's name: the sound device), the camera, colliders, renderers and immediate-mode GUI
// (DrawTexture records what is drawn this frame: the renderer). None of them is rebuilt.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }

		public int height { get; protected set; }
	}

	public sealed class Texture2D : Texture
	{
		readonly Color[] m_Pixels;

		Texture2D() : this(0, 0)
		{
		}

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			m_Pixels = new Color[width * height];
		}

		/// <summary>
		/// Coordinates wrap, as in Unity's default Repeat wrap mode.
		/// </summary>
		public void SetPixel(int x, int y, Color color)
		{
			m_Pixels[Index(x, y)] = color;
		}

		public Color GetPixel(int x, int y)
		{
			return m_Pixels[Index(x, y)];
		}

		int Index(int x, int y)
		{
			return ((y % height + height) % height) * width + (x % width + width) % width;
		}

		public void Apply()
		{
		}
	}

	public sealed class Shader : Object
	{
		public static Shader Find(string name)
		{
			Shader shader = new Shader();
			shader.name = name;
			return shader;
		}
	}

	public sealed class Material : Object
	{
		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Shader shader { get; set; }
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public static readonly List<string> Played = new List<string>();
		float m_Volume = 1f;

		public float volume
		{
			get { return m_Volume; }
			set { m_Volume = value; }
		}

		public void PlayOneShot(AudioClip clip)
		{
			PlayOneShot(clip, 1f);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Played.Add(clip.name);
			Console.WriteLine("Sound: " + clip.name + " at " + volumeScale);
		}
	}

	public sealed class Camera : Behaviour
	{
		public static Camera mainCamera
		{
			get { return (Camera)FindObjectOfType(typeof(Camera)); }
		}
	}

	public sealed class BoxCollider : Component
	{
	}

	public sealed class MeshRenderer : Component
	{
	}

	public sealed class GUIStyle
	{
	}

	public static class GUI
	{
		public sealed class Drawing
		{
			public Rect position;
			public Texture image;
		}

		public static readonly List<Drawing> Drawn = new List<Drawing>();

		public static void DrawTexture(Rect position, Texture image)
		{
			Drawing drawing = new Drawing();
			drawing.position = position;
			drawing.image = image;
			Drawn.Add(drawing);
		}
	}
}
