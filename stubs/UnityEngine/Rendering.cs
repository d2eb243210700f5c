// Stand-in for the Unity engine (not Unity itself): renderers, materials, textures, text, animation
// and sound components. They keep the values set on them so a run can read them; nothing is drawn
// or heard. Texture2D holds real pixels; PNG goes through BigGustave.
using System;
using System.Collections.Generic;
using System.IO;
using BigGustave;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();

		public Material(Material source)
		{
			name = source.name;
			mainTextureScale = source.mainTextureScale;
			mainTextureOffset = source.mainTextureOffset;
			foreach (KeyValuePair<string, object> p in source.properties) properties[p.Key] = p.Value;
		}

		public Material() { }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public Texture mainTexture
		{
			get { object v; return properties.TryGetValue("_MainTex", out v) ? (Texture)v : null; }
			set { properties["_MainTex"] = value; }
		}

		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;

		public void SetFloat(string property, float value) { properties[property] = value; }

		public void SetColor(string property, Color value) { properties[property] = value; }

		public Color GetColor(string property) { object v; return properties.TryGetValue(property, out v) ? (Color)v : Color.white; }
	}

	public class Renderer : Component
	{
		Material shared;
		bool instanced;
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";

		public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }

		/// <summary>Reading it gives this renderer its own copy of the shared material, as in Unity.</summary>
		public Material material
		{
			get
			{
				if (!instanced)
				{
					shared = shared != null ? new Material(shared) : new Material();
					instanced = true;
				}
				return shared;
			}
			set { shared = value; instanced = true; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public enum TextureFormat { ARGB32, RGB24, RGBA32 }

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }

		/// <summary>
		/// Format and mipmap are ignored: pixels are always kept as Color values, whatever format
		/// Unity would store.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color GetPixel(int x, int y) { return pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)]; }

		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }

		/// <summary>Row by row from the bottom row up, as in Unity.</summary>
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }

		public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length)); }

		/// <summary>
		/// Nothing to upload, since GetPixel and EncodeToPNG read the pixel array directly; in
		/// Unity changes reach the GPU only through Apply.
		/// </summary>
		public void Apply() { }

		public bool Resize(int w, int h)
		{
			width = w;
			height = h;
			pixels = new Color[w * h];
			return true;
		}

		/// <summary>Replaces size and pixels with the PNG's.</summary>
		public bool LoadImage(byte[] data)
		{
			Png png;
			try
			{
				png = Png.Open(data, (IChunkVisitor)null);
			}
			catch (Exception)
			{
				return false;
			}
			Resize(png.Width, png.Height);
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					Pixel p = png.GetPixel(x, height - 1 - y);
					pixels[y * width + x] = new Color(p.R / 255f, p.G / 255f, p.B / 255f, p.A / 255f);
				}
			}
			return true;
		}

		public byte[] EncodeToPNG()
		{
			PngBuilder builder = PngBuilder.Create(width, height, true);
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[y * width + x];
					builder.SetPixel(new Pixel(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a), false), x, height - 1 - y);
				}
			}
			MemoryStream stream = new MemoryStream();
			builder.Save(stream);
			return stream.ToArray();
		}

		static byte Byte(float f) { return (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f); }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
	}

	public class Font : Object { }

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public Color color = Color.white;
		public float characterSize = 1f;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class ParticleSystem : Component
	{
		public int maxParticles = 1000;
		public bool isPlaying;
		public Color startColor = Color.white;
		public int emitted;

		/// <summary>
		/// Only counts; no particles exist, unlike Unity, which spawns them.
		/// </summary>
		public void Emit(int count) { emitted += count; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	public class Gradient
	{
		/// <summary>
		/// Always white at any time; Unity blends the gradient's color and alpha keys at the given
		/// time.
		/// </summary>
		public Color Evaluate(float time) { return Color.white; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1f;

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool b && b; }
		/// <summary>
		/// A trigger is stored as a bool that stays true; Unity clears it once a transition
		/// consumes it.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int i ? i : 0; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float f ? f : 0f; }
	}

	public class AnimationState
	{
		public float speed = 1f;
		public float normalizedTime;
	}

	/// <summary>Legacy animation: keeps each clip's state and the clip playing.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
				return s;
			}
		}

		public bool Play(string animation)
		{
			playing = animation;
			this[animation].normalizedTime = 0;
			// True even for a clip that does not exist; Unity returns false then.
			return true;
		}

		public void Stop() { playing = null; }
	}

	public class AudioClip : Object
	{
		internal Func<int, float> sampleAt;
		public float length = 1f;
		public int frequency = 44100;
		public int samples;

		public bool GetData(float[] data, int offsetSamples)
		{
			for (int i = 0; i < data.Length; i++) data[i] = sampleAt == null || samples == 0 ? 0f : sampleAt((offsetSamples + i) % samples);
			return true;
		}
	}

	/// <summary>The device's microphone: what it hears is the voice the host supplies (a level for some seconds).</summary>
	public static class Microphone
	{
		internal static float voiceLevel, voiceFrom, voiceTo;
		static float startedAt = -1f;
		static AudioClip recording;

		public static string[] devices = { "Microphone" };

		/// <summary>
		/// Device name and loop are ignored: the clip keeps wrapping until End, whereas Unity stops
		/// a non-looping recording after lengthSec seconds.
		/// </summary>
		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			float start = startedAt = Time.realtimeSinceStartup;
			AudioClip clip = new AudioClip { length = lengthSec, frequency = frequency, samples = lengthSec * frequency };
			clip.sampleAt = i =>
			{
				// the latest moment, not after now, at which sample i was written
				float t = start + i / (float)frequency;
				t += (float)Math.Floor((Time.realtimeSinceStartup - t) / lengthSec) * lengthSec;
				return t >= voiceFrom && t < voiceTo ? voiceLevel * (float)Math.Sin(i * 0.3) : 0f;
			};
			recording = clip;
			return clip;
		}

		public static void End(string deviceName) { startedAt = -1f; }

		public static bool IsRecording(string deviceName) { return startedAt >= 0; }

		public static int GetPosition(string deviceName)
		{
			return startedAt < 0 ? 0 : (int)((Time.realtimeSinceStartup - startedAt) * recording.frequency) % recording.samples;
		}
	}

	public class AudioSource : Behaviour
	{
		float startedAt = float.NegativeInfinity;
		bool stopped = true;
		public AudioClip clip;
		public float volume = 1f;

		public void Play()
		{
			startedAt = Time.realtimeSinceStartup;
			stopped = false;
		}

		public void Stop() { stopped = true; }

		public void Pause() { stopped = true; }

		public bool isPlaying
		{
			get { return !stopped && clip != null && Time.realtimeSinceStartup - startedAt < clip.length; }
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;

		/// <summary>
		/// Always zeros; Unity fills in the spectrum of what is playing.
		/// </summary>
		public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }
	}

	public enum FFTWindow { BlackmanHarris }

	public static class RenderSettings
	{
		public static Color ambientLight = Color.white;
	}

	public static class QualitySettings
	{
		public static int antiAliasing;
	}

	public struct WebCamDevice
	{
		public string name { get; internal set; }
		public bool isFrontFacing { get; internal set; }
	}

	/// <summary>A camera that delivers blank frames of the requested size; until its first frame (the frame after Play) it reports 16x16, as in Unity.</summary>
	public class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices = { new WebCamDevice { name = "back" }, new WebCamDevice { name = "front", isFrontFacing = true } };

		public string deviceName;
		public bool isPlaying;
		public int videoRotationAngle;
		readonly int requestedWidth, requestedHeight;
		int playedAt = int.MaxValue;

		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
		{
			this.deviceName = deviceName;
			this.requestedWidth = requestedWidth;
			this.requestedHeight = requestedHeight;
		}

		public override int width { get { return Time.frameCount > playedAt ? requestedWidth : 16; } }

		public override int height { get { return Time.frameCount > playedAt ? requestedHeight : 16; } }

		public void Play()
		{
			isPlaying = true;
			if (playedAt == int.MaxValue) playedAt = Time.frameCount;
		}

		public void Stop() { isPlaying = false; }

		public Color[] GetPixels() { return new Color[width * height]; }
	}

	public enum TouchScreenKeyboardType { Default }

	/// <summary>The on-screen keyboard: the host types into the one opened last.</summary>
	public class TouchScreenKeyboard
	{
		public static bool isSupported = true;
		public static bool hideInput;
		public static TouchScreenKeyboard current;

		public string text;
		public bool done;
		public bool active = true;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert)
		{
			current = new TouchScreenKeyboard { text = text };
			return current;
		}

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type)
		{
			return Open(text, type, true, false, false, false);
		}
	}
}
