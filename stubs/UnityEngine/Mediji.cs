// Stand-in for the Unity engine (UnityEngine): clips, sounds, texts, renderers and textures as
// placeholders with a length or a size, with only the members that the project's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		/// <summary>
		/// Every clip is one second long here unless a caller sets the field; in Unity, length is
		/// read-only and comes from the clip.
		/// </summary>
		public float length = 1;
	}

	public class AnimationState
	{
		public string name;
		public float length = 1;
		public float speed = 1;
		public float time;
		public bool enabled;

		public float normalizedTime
		{
			get { return length == 0 ? 0 : time / length; }
			set { time = value * length; }
		}
	}

	/// <summary>
	/// Plays one clip at a time; a clip ends past either end and its time goes back to 0.
	/// </summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> stanja = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				return stanja.TryGetValue(name, out s) ? s : null;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			stanja[newName] = new AnimationState { name = newName, length = clip.length };
		}

		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null)
			{
				return false;
			}
			foreach (AnimationState drugo in stanja.Values)
			{
				drugo.enabled = false;
			}
			s.enabled = true;
			return true;
		}

		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null)
			{
				s.enabled = false;
				s.time = 0;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.enabled;
		}

		public IEnumerable<string> Pusteni
		{
			get { return stanja.Values.Where(s => s.enabled).Select(s => s.name); }
		}

		internal void Napreduj(float dt)
		{
			foreach (AnimationState s in stanja.Values.Where(s => s.enabled))
			{
				s.time += dt * s.speed;
				if ((s.speed >= 0 && s.time >= s.length) || (s.speed < 0 && s.time <= 0))
				{
					s.enabled = false;
					s.time = 0;
				}
			}
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Parameters are only stored here and nothing reads them, whereas Unity's Animator feeds
		/// them to its controller.
		/// </summary>
		readonly Dictionary<string, object> parametri = new Dictionary<string, object>();

		public void SetFloat(string name, float value)
		{
			parametri[name] = value;
		}

		public void SetBool(string name, bool value)
		{
			parametri[name] = value;
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	/// <summary>
	/// Plays on the unscaled clock until its clip's length, unless it loops; Pause keeps the place
	/// for the next Play.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float time;
		bool svira;

		public bool isPlaying
		{
			get { return svira; }
		}

		public void Play()
		{
			svira = true;
		}

		public void Stop()
		{
			svira = false;
			time = 0;
		}

		public void Pause()
		{
			svira = false;
		}

		internal void Napreduj(float dt)
		{
			if (!svira)
			{
				return;
			}
			time += dt;
			if (clip == null || time >= clip.length)
			{
				time = 0;
				svira = loop && clip != null;
			}
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Font font;
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
	}

	public class Renderer : Component
	{
		public Material material;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class Font : Object
	{
		public Font(string name)
		{
			this.name = name;
		}
	}

	public class Material : Object
	{
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
		/// <summary>
		/// Rect and pivot are ignored and only the texture's name is kept; a Unity sprite holds
		/// that rect and pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { name = texture.name };
		}
	}
}
