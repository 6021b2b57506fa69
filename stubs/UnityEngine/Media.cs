// Stand-in for Unity's sound, sprites, textures, camera, animator and Android bridge, which can't be had here: no
// renderer, sound device or phone. Components keep their state and print what a player would hear or see happen.
using System;
using System.Collections.Generic;
using System.Linq;
using BigGustave;

namespace UnityEngine {
	public class AudioClip : Object { }

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public void Play() => PlayOneShot(clip);
		public void PlayOneShot(AudioClip c) {
			if (AudioListener.volume > 0 && volume > 0) Console.WriteLine("sound " + c.name);
		}
	}

	public class Sprite : Object {
		public Texture2D texture;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = "picture", texture = texture };
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public enum TextureFormat { RGB24, ARGB32 }

	public class Texture2D : Object {
		public int width, height;
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		// Nothing is drawn, so the screen and each render texture are blank, as is a new texture: nothing to copy.
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		public byte[] EncodeToPNG() => PngBuilder.Create(width, height, false).Save();
	}

	public class RenderTexture : Object {
		public static RenderTexture active;
		public int width, height;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	// Orthographic, size 5, aspect from the screen; it draws nothing.
	public class Camera : Behaviour {
		const float size = 5;
		public RenderTexture targetTexture;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
		static float width => 2 * size * Screen.width / Screen.height;

		public Vector3 WorldToViewportPoint(Vector3 p) {
			var c = transform.position;
			return new Vector3((p.x - c.x) / width + 0.5f, (p.y - c.y) / (2 * size) + 0.5f, p.z - c.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v) {
			var c = transform.position;
			return new Vector3(c.x + (v.x - 0.5f) * width, c.y + (v.y - 0.5f) * 2 * size, c.z + v.z);
		}
		public void Render() { }
	}

	// Keeps its parameters; for a clip, the child named after the trigger or state shows for 0.3 s.
	public class Animator : Behaviour {
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetTrigger(string name) {
			parameters[name] = true;
			Show(name);
		}
		public void Play(string state, int layer, float normalizedTime) => Show(state);
		void Show(string name) {
			var t = transform.children.FirstOrDefault(c => c.name == name);
			if (!t) return;
			t.gameObject.SetActive(true);
			Engine.After(0.3f, () => { if (t) t.gameObject.SetActive(false); });
		}
	}

	// Records the calls made on it; statics answer objects or strings that name what was asked.
	public class AndroidJavaObject {
		readonly string name;
		readonly List<string> calls = new List<string>();
		public AndroidJavaObject(string className) { name = className; }
		public override string ToString() => name;

		public void Call(string method, params object[] args) {
			calls.Add(method + "(" + string.Join(", ", args) + ")");
			if (method == "startActivity") Console.WriteLine("android startActivity " + string.Join(" ", ((AndroidJavaObject)args[0]).calls));
		}
		public T Call<T>(string method, params object[] args) {
			Call(method, args);
			return Answer<T>(name + "." + method + "()");
		}
		public T GetStatic<T>(string field) => Answer<T>(name + "." + field);
		public T CallStatic<T>(string method, params object[] args) => Answer<T>(name + "." + method + "(" + string.Join(", ", args) + ")");
		static T Answer<T>(string s) => (T)(typeof(T) == typeof(string) ? s : (object)new AndroidJavaObject(s));
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}
