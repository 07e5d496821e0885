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

		/// <summary>A plain orthographic camera: the screen spans 2*size high around the camera's position.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
				c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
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

	public class ParticleEmitter : Component
	{
		public int emitted;
		public void Emit() { emitted++; }
	}

	public static class Gizmos
	{
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	/// <summary>A real HTTP request: a POST when data is given, else a GET.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		readonly string url;
		public string text, error;
		public bool isDone { get { return task.IsCompleted; } }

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
				text = await res.Content.ReadAsStringAsync().ConfigureAwait(false);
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
	public class Image : MonoBehaviour { }
}
