// A stand-in for the Unity engine's graphics, animation and audio. Nothing is drawn: renderers,
// sprites and text hold their values. Animators keep a state and fire the end-of-state event that the
// host's controller names. Audio is a device: what plays is reported to the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture (string name) { this.name = name; }
	}

	public class Texture2D : Texture
	{
		public Texture2D (string name) : base (name) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Sprite (string name) { this.name = name; texture = new Texture2D (name); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	/// <summary>In place of the animation assets: each state's length and the event called at its end.</summary>
	public class RuntimeAnimatorController : Object
	{
		internal readonly Dictionary<string, (float length, string evt)> states = new Dictionary<string, (float, string)> ();
		public RuntimeAnimatorController (string name) { this.name = name; }
		public RuntimeAnimatorController Event (string state, float length, string evt)
		{
			states [state] = (length, evt);
			return this;
		}
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		string state = "";
		float time;
		bool fired;

		public string State { get { return state; } }

		public void Play (string stateName)
		{
			if (stateName == state) return;
			state = stateName;
			time = 0;
			fired = false;
		}

		public void StopPlayback () { }

		internal void Advance ()
		{
			time += Time.deltaTime;
			(float length, string evt) info;
			if (fired || runtimeAnimatorController == null || !runtimeAnimatorController.states.TryGetValue (state, out info) || time < info.length) return;
			fired = true;
			Engine.SendTo (gameObject, info.evt);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = clip != null;
			Report (clip);
		}

		public void PlayOneShot (AudioClip shot) { Report (shot); }

		static void Report (AudioClip c)
		{
			if (c != null && Engine.Sound != null) Engine.Sound (c.name);
		}
	}
}
