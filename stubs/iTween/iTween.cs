// Stand-in for iTween: MoveTo/MoveBy/ScaleTo/ScaleBy/ScaleFrom/RotateTo add an iTween component to the
// target that tweens it linearly in Update and then removes itself; PutOnPath/PointOnPath follow a
// Catmull-Rom curve through a path's points. Ease types are ignored.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Scale, Rotate }
	enum Mode { To, By, From }

	Kind kind;
	Mode mode;
	Hashtable args;
	bool isLocal;
	float time, delay, elapsed;
	bool started, stopped;
	Vector3 start, end, moved;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, Mode.To, args); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, Kind.Move, Mode.By, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, Mode.To, args); }
	public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, Kind.Scale, Mode.By, args); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, Kind.Scale, Mode.From, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, Mode.To, args); }

	public static void ScaleFrom(GameObject target, Vector3 scale, float time)
	{
		ScaleFrom(target, Hash("scale", scale, "time", time));
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		RotateTo(target, Hash("rotation", rotation, "time", time));
	}

	// Editor-only path drawing.
	public static void DrawPath(Transform[] path) { }

	public static void PutOnPath(GameObject target, Transform[] path, float percent)
	{
		target.transform.position = PointOnPath(path, percent);
	}

	public static Vector3 PointOnPath(Transform[] path, float percent)
	{
		var points = new Vector3[path.Length];
		for (int i = 0; i < path.Length; i++) points[i] = path[i].position;
		return PointOnPath(points, percent);
	}

	// The point at this fraction of a Catmull-Rom curve through the points, each segment taking an
	// equal share; a fraction past 0..1 runs on along the end segment. A path whose last point equals
	// its first is a closed loop.
	static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		int n = path.Length;
		if (n == 0) return Vector3.zero;
		if (n == 1) return path[0];
		bool closed = path[0] == path[n - 1] && n > 2;
		var c = new Vector3[n + 2];
		Array.Copy(path, 0, c, 1, n);
		c[0] = closed ? path[n - 2] : path[0] + (path[0] - path[1]);
		c[n + 1] = closed ? path[1] : path[n - 1] + (path[n - 1] - path[n - 2]);

		int sections = n - 1;
		int s = Math.Max(0, Math.Min((int)Math.Floor(percent * sections), sections - 1));
		float u = percent * sections - s;
		Vector3 a = c[s], b = c[s + 1], d = c[s + 2], e = c[s + 3];
		return 0.5f * ((-a + 3f * b - 3f * d + e) * (u * u * u)
			+ (2f * a - 5f * b + 4f * d - e) * (u * u)
			+ (-a + d) * u
			+ 2f * b);
	}

	static void Launch(GameObject target, Kind kind, Mode mode, Hashtable args)
	{
		// A new tween of the same kind takes over from one still running on the target.
		foreach (iTween old in target.GetComponentsInChildren<iTween>(true))
		{
			if (old.gameObject == target && old.kind == kind && !old.stopped) old.Stop();
		}
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.mode = mode;
		t.args = args;
		t.isLocal = args.ContainsKey("islocal") && Convert.ToBoolean(args["islocal"]);
		t.time = Number(args, "time", 1f);
		t.delay = Number(args, "delay", 0f);
		if (mode == Mode.From)
		{
			// The object jumps to the given value at once and tweens back to where it was.
			t.end = t.Current();
			t.start = t.Values(kind == Kind.Scale ? "scale" : "position", t.end);
			t.Set(t.start);
			t.started = true;
		}
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	// The vector under key, or defaults with "x"/"y"/"z" overriding single components.
	Vector3 Values(string key, Vector3 defaults)
	{
		Vector3 v = args.ContainsKey(key) ? (Vector3)args[key] : defaults;
		return new Vector3(Number(args, "x", v.x), Number(args, "y", v.y), Number(args, "z", v.z));
	}

	Vector3 Current()
	{
		if (kind == Kind.Scale) return transform.localScale;
		if (kind == Kind.Move) return isLocal ? transform.localPosition : transform.position;
		return isLocal ? transform.localEulerAngles : transform.eulerAngles;
	}

	void Set(Vector3 v)
	{
		if (kind == Kind.Scale) transform.localScale = v;
		else if (kind == Kind.Move)
		{
			if (isLocal) transform.localPosition = v;
			else transform.position = v;
		}
		else if (isLocal) transform.localEulerAngles = v;
		else transform.eulerAngles = v;
	}

	void Begin()
	{
		started = true;
		start = Current();
		if (kind == Kind.Move && mode == Mode.By)
			end = Values("amount", Vector3.zero);   // moved in the object's own space
		else if (kind == Kind.Scale && mode == Mode.By)
		{
			Vector3 f = Values("amount", new Vector3(1f, 1f, 1f));
			end = new Vector3(start.x * f.x, start.y * f.y, start.z * f.z);
		}
		else if (kind == Kind.Rotate)
		{
			Vector3 to = Values("rotation", start);   // turn the short way round on each axis
			end = start + new Vector3(Turn(start.x, to.x), Turn(start.y, to.y), Turn(start.z, to.z));
		}
		else end = Values(kind == Kind.Scale ? "scale" : "position", start);
	}

	static float Turn(float from, float to)
	{
		float d = (to - from) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}

	void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!started) Begin();
		float p = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		if (p >= 1f - 1e-5f) p = 1f;   // done once within float error of the end
		if (kind == Kind.Move && mode == Mode.By)
		{
			Vector3 now = end * p;
			transform.Translate(now - moved);
			moved = now;
		}
		else Set(start + (end - start) * p);
		if (p >= 1f) Stop();
	}

	void Stop()
	{
		stopped = true;
		Destroy(this);
	}
}
