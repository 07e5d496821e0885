// Stand-in for UnityEngine's built-in components and assets: Camera, AudioSource, Collider, Renderer,
// Material, Texture, ParticleEmitter, Gizmos, WWW (a real HTTP request), the Android bridge, and
// UnityEngine.UI's Text and Image. Nothing is drawn or played: state is kept for the host to read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 1;
		public bool orthographic = true;

		/// <summary>A plain orthographic camera: the screen spans 2*size high around the camera's position.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
				c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, mute;
		public int plays;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; plays++; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
		public int emitted;
		public void Emit() { emitted++; }
		public void Emit(int count) { emitted += count; }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	/// <summary>A real HTTP request: a POST when data is given, else a GET.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		public string url, text, error;
		public byte[] bytes;
		public bool isDone { get { return task.IsCompleted; } }

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, byte[] postData, Hashtable headers)
		{
			this.url = url;
			task = Fetch(postData, headers);
		}

		async Task Fetch(byte[] postData, Hashtable headers)
		{
			try
			{
				HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null)
				{
					req.Content = new ByteArrayContent(postData);
					if (headers != null)
						foreach (DictionaryEntry h in headers) req.Content.Headers.TryAddWithoutValidation(h.Key.ToString(), h.Value.ToString());
				}
				HttpResponseMessage res = await client.SendAsync(req).ConfigureAwait(false);
				bytes = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				text = System.Text.Encoding.UTF8.GetString(bytes);
				if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
			}
			catch (Exception ex) { error = ex.GetBaseException().Message; text = ""; }
		}

		/// <summary>For the host: waits for the answer (the frames go on in the meantime on a phone).</summary>
		public void Wait(int milliseconds) { task.Wait(milliseconds); }
	}

	/// <summary>The Android activity's Java side: calls are logged, it never answers by itself.</summary>
	public class AndroidJavaObject : IDisposable
	{
		readonly string field;
		public AndroidJavaObject(string field) { this.field = field; }
		public void Call(string method, params object[] args)
		{
			EngineHost.AndroidCalls.Add(field + "." + method + "(" + string.Join(", ", Array.ConvertAll(args, a => "" + a)) + ")");
		}
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T GetStatic<T>(string field)
		{
			object o = typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject(field) : null;
			return (T)o;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text = ""; }
	public class Image : MonoBehaviour { public Sprite sprite; }
}

namespace UnityEngine
{
	public class Sprite : Object { }
}
