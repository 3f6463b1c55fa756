// Stand-in for Unity's built-in components and assets: plain state holders, plus the camera's projection.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// Find always makes a new Shader of that name, even for an unknown one, where Unity
		/// returns null.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture2D : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Shader shader;
		public Vector2 mainTextureOffset;
		Dictionary<string, object> properties = new Dictionary<string, object>();
		public void SetColor(string property, Color value) { properties[property] = value; }
		public Color GetColor(string property) { return properties.ContainsKey(property) ? (Color)properties[property] : default(Color); }
		public void SetFloat(string property, float value) { properties[property] = value; }
		public void SetTextureOffset(string property, Vector2 offset) { properties[property] = offset; }
		public Vector2 GetTextureOffset(string property) { return properties.ContainsKey(property) ? (Vector2)properties[property] : default(Vector2); }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	// A world-aligned box around the object's position.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class CharacterController : Component { }

	public class Collision { }

	// A clip plays until another starts.
	public class Animation : Behaviour
	{
		public string playing;
		public bool Play(string clip) { playing = clip; return true; }
		public void CrossFade(string clip, float fadeLength) { playing = clip; }
		public void Rewind(string clip) { }
		public bool IsPlaying(string clip) { return playing == clip; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		/// <summary>
		/// Both Play and PlayClipAtPoint only log the clip's name here, while Unity plays the
		/// sound.
		/// </summary>
		public void Play() { Debug.Log("sound: " + (clip ? clip.name : name)); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("sound: " + clip.name); }
	}

	public class ParticleSystem : Component
	{
		public void Play() { }
		public void Stop() { }
	}

	// Screen space: the object's position is a viewport point, the inset is in pixels.
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUISkin : Object { }

	public class GUIContent
	{
		public string text, tooltip;
		public GUIContent() : this("", "") { }
		public GUIContent(string text) : this(text, "") { }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
	}

	// A perspective camera.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				// This takes the first MainCamera-tagged object even if its camera is disabled,
				// where Unity returns only an enabled camera.
				GameObject go = System.Linq.Enumerable.FirstOrDefault(GameObject.FindGameObjectsWithTag("MainCamera"));
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		float tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = transform.InverseTransformPoint(position);
			return new Vector3((p.x / (p.z * tan * aspect) + 1) / 2, (p.y / (p.z * tan) + 1) / 2, p.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
			return new Ray(transform.position, transform.TransformDirection(local));
		}
	}

}
