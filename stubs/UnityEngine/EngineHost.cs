// Stand-in for the Unity engine's player loop: scenes, prefabs, the script life cycle, messages,
// coroutines, Invoke, Destroy and trigger contacts. The host (the example, a test) registers scene and
// prefab builders, steps the frames and plays the screen, the sensors and the physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal class Routine
		{
			public IEnumerator body;
			public MonoBehaviour owner;
			public string method;
			public object wait;
			public float resumeAt;
			public int frame;
			public bool done;
		}

		class Load { public string name; public bool additive; public AsyncOperation op; public float elapsed; }

		static List<GameObject> objects = new List<GameObject>();
		static List<GameObject> building;
		internal static bool buildingPrefab;
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static List<Load> loads = new List<Load>();
		static List<Action> posted = new List<Action>();
		static List<string> sceneNames = new List<string>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		static float fixedTime;

		/// <summary>Exceptions that escaped script calls; the frame went on, as in Unity.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();
		/// <summary>Everything Debug wrote, "[Error] text" style.</summary>
		public static readonly List<string> Logs = new List<string>();
		/// <summary>The Android bridge's calls: "field.method(arg, ...)".</summary>
		public static readonly List<string> AndroidCalls = new List<string>();
		public static bool QuitRequested;
		/// <summary>How long an asynchronous scene load takes, in real time.</summary>
		public static float AsyncLoadSeconds = 0.05f;
		public static int Vibrations;

		/// <summary>Forgets every object, scene, prefab, save and input: a new start of the app.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); destroys.Clear(); loads.Clear(); posted.Clear(); sceneNames.Clear(); scenes.Clear();
			prefabBuilders.Clear(); prefabs.Clear(); Exceptions.Clear(); Logs.Clear(); AndroidCalls.Clear();
			building = null; buildingPrefab = false; QuitRequested = false; AsyncLoadSeconds = 0.05f; Vibrations = 0; fixedTime = 0;
			Time.ResetClock(); Input.Clear(); PlayerPrefs.DeleteAll();
			Application.loadedLevelName = ""; Application.loadedLevel = -1;
		}

		/// <summary>Forgets the objects, scenes and prefabs but keeps the saves: the app started again.</summary>
		public static void Restart()
		{
			Dictionary<string, object> saved = PlayerPrefs.Snapshot();
			Reset();
			PlayerPrefs.Restore(saved);
		}

		public static void RegisterScene(string name, Action build) { sceneNames.Add(name); scenes[name] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; prefabs.Remove(path); }

		/// <summary>Builds a prefab: kept out of the scene, cloned by Instantiate.</summary>
		public static GameObject Prefab(Func<GameObject> build)
		{
			bool was = buildingPrefab;
			buildingPrefab = true;
			try { return build(); } finally { buildingPrefab = was; }
		}

		internal static GameObject LoadPrefab(string path)
		{
			GameObject p;
			if (prefabs.TryGetValue(path, out p)) return p;
			Func<GameObject> b;
			if (!prefabBuilders.TryGetValue(path, out b)) return null;
			return prefabs[path] = Prefab(b);
		}

		/// <summary>Runs an action at the start of the next frame (how the phone's answers arrive).</summary>
		public static void Post(Action action) { posted.Add(action); }

		public static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed) yield return go;
		}

		/// <summary>Loads the scene at build index 0 at once.</summary>
		public static void Start() { BuildScene(sceneNames[0], false); }

		// ---- frames ----

		public static void Step(float dt)
		{
			Time.frameCount++;
			List<Action> now = posted;
			posted = new List<Action>();
			foreach (Action a in now) Guard(a);
			Time.Advance(dt);
			RunStarts();
			fixedTime += Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Running()) Call(mb, "FixedUpdate", null);
			}
			foreach (MonoBehaviour mb in Running()) Call(mb, "Update", null);
			foreach (MonoBehaviour mb in Behaviours<MonoBehaviour>())
			{
				foreach (KeyValuePair<string, float> inv in mb.invokes.ToArray())
				{
					if (inv.Value > Time.time || mb.destroyed) continue;
					mb.invokes.Remove(inv);
					Call(mb, inv.Key, null);
				}
			}
			ResumeRoutines();
			foreach (MonoBehaviour mb in Running()) Call(mb, "LateUpdate", null);
			foreach (MonoBehaviour mb in Running()) Call(mb, "OnGUI", null);
			Input.EndFrame();
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			foreach (Load l in loads.ToArray())
			{
				if (l.op != null && (l.elapsed += Time.unscaledDeltaTime) < AsyncLoadSeconds) { l.op.progress = 0.9f * l.elapsed / AsyncLoadSeconds; continue; }
				loads.Remove(l);
				BuildScene(l.name, l.additive);
				if (l.op != null) { l.op.progress = 1; l.op.isDone = true; }
			}
		}

		/// <summary>Steps frames of dt until the given time has passed.</summary>
		public static void Run(float seconds, float dt)
		{
			for (float t = 0; t < seconds - 1e-4f && !QuitRequested; t += dt) Step(dt);
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in Behaviours<MonoBehaviour>())
				{
					if (mb.started || !mb.awoken || !mb.enabledValue || !mb.go.activeInHierarchy) continue;
					mb.started = true; any = true;
					Call(mb, "Start", null);
				}
				if (!any) return;
			}
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (MonoBehaviour mb in Behaviours<MonoBehaviour>())
				if (mb.started && mb.enabledValue && !mb.destroyed && mb.go.activeInHierarchy) yield return mb;
		}

		static List<T> Behaviours<T>() where T : Component
		{
			List<T> all = new List<T>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed) foreach (Component c in go.components.ToArray()) if (c is T && !c.destroyed) all.Add((T)c);
			return all;
		}

		// ---- objects ----

		internal static void Created(GameObject go)
		{
			if (go.isPrefab) return;
			objects.Add(go);
			if (building != null) building.Add(go);
		}

		internal static void Added(Component c)
		{
			if (c.go.isPrefab || building != null && building.Contains(c.go)) return;
			if (c.go.activeInHierarchy) Activate(new List<GameObject> { c.go });
		}

		static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> all = new List<GameObject> { root };
			for (int i = 0; i < all.Count; i++) foreach (Transform c in all[i].transform.children) all.Add(c.go);
			return all;
		}

		static void Activate(List<GameObject> gos)
		{
			List<Behaviour> bs = new List<Behaviour>();
			foreach (GameObject go in gos)
				if (go.activeInHierarchy) foreach (Component c in go.components.ToArray()) if (c is Behaviour) bs.Add((Behaviour)c);
			foreach (Behaviour b in bs)
			{
				if (!b.awoken && !b.destroyed && b.go.activeInHierarchy) { b.awoken = true; Call(b, "Awake", null); }
				Enable(b);
			}
		}

		static void Enable(Behaviour b)
		{
			if (b.awoken && b.enabledValue && !b.enabledCalled && !b.destroyed && b.go.activeInHierarchy)
			{ b.enabledCalled = true; Call(b, "OnEnable", null); }
		}

		static void Disable(Behaviour b)
		{
			if (b.enabledCalled) { b.enabledCalled = false; Call(b, "OnDisable", null); }
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.activeSelfValue == value || go.destroyed) return;
			if (value)
			{
				go.activeSelfValue = true;
				if (go.activeInHierarchy && (building == null || !building.Contains(go))) Activate(Tree(go));
				return;
			}
			bool was = go.activeInHierarchy;
			List<GameObject> tree = Tree(go);
			go.activeSelfValue = false;
			if (!was) return;
			foreach (GameObject g in tree) Deactivated(g);
		}

		static void Deactivated(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (c is Behaviour) Disable((Behaviour)c);
				if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.enabledValue) Enable(b); else Disable(b);
		}

		internal static void Reparented(GameObject go)
		{
			if (go.isPrefab || building != null) return;
			if (go.activeInHierarchy) Activate(Tree(go));
			else foreach (GameObject g in Tree(go)) Deactivated(g);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			destroys.Add(new KeyValuePair<Object, float>(obj, t > 0 ? Time.time + t : float.MinValue));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				// A Transform is passed over without a word, whereas Unity logs an error that a
				// Transform component can't be destroyed.
				if (c is Transform) return;
				if (c is Behaviour) { Disable((Behaviour)c); if (((Behaviour)c).awoken) Call(c, "OnDestroy", null); }
				if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
				c.destroyed = true;
				c.go.components.Remove(c);
				return;
			}
			List<GameObject> tree = Tree(go);
			foreach (GameObject g in tree) Deactivated(g);
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToArray())
					if (c is Behaviour && ((Behaviour)c).awoken) Call(c, "OnDestroy", null);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (GameObject g in tree)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
			}
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			// Unity's Instantiate throws an ArgumentException with this message; here it is only
			// logged and null comes back.
			if (original == null) { Debug.LogError("The Object you want to instantiate is null."); return null; }
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> made = new List<GameObject>();
			List<GameObject> outer = building;
			building = made;
			GameObject copy;
			try { copy = CloneTree(src, null, map); }
			finally { building = outer; }
			if (outer != null) outer.AddRange(made);
			copy.name = src.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (KeyValuePair<Object, Object> pair in map) if (pair.Value is Component) Remap((Component)pair.Value, map);
			if (outer == null && !copy.isPrefab) Activate(made);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			map[src] = go; map[src.transform] = go.transform;
			go.tag = src.tag; go.layer = src.layer; go.activeSelfValue = src.activeSelfValue;
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				// The copy takes every field, private and non-serialized ones too, while Unity's
				// Instantiate carries over only serialized fields.
				Component cc = (Component)c.ShallowCopy();
				cc.go = go;
				Behaviour b = cc as Behaviour;
				if (b != null) { b.awoken = false; b.enabledCalled = false; }
				MonoBehaviour mb = cc as MonoBehaviour;
				if (mb != null)
				{
					mb.started = false;
					mb.routines = new List<Routine>();
					// Pending Invoke calls go along with the copy; a clone made by Unity starts
					// with none.
					mb.invokes = new List<KeyValuePair<string, float>>(mb.invokes);
				}
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in src.transform.children.ToArray()) CloneTree(child.go, go.transform, map);
			return go;
		}

		/// <summary>Points the copy's references into the copied hierarchy, as Unity does.</summary>
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					Object o = v as Object;
					Object mapped;
					if ((object)o != null && map.TryGetValue(o, out mapped)) f.SetValue(c, mapped);
					else if (v is Array)
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
						{
							Object e = a.GetValue(i) as Object;
							if ((object)e != null && map.TryGetValue(e, out mapped)) a.SetValue(mapped, i);
						}
						f.SetValue(c, a);
					}
					else if (v is IList && v.GetType().IsGenericType)
					{
						IList l = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in (IList)v) l.Add(e is Object && map.TryGetValue((Object)e, out mapped) ? mapped : e);
						f.SetValue(c, l);
					}
				}
			}
		}

		// ---- scenes ----

		internal static void QueueLoad(string name, bool additive, AsyncOperation op)
		{
			if (!scenes.ContainsKey(name)) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
			loads.Add(new Load { name = name, additive = additive, op = op });
		}

		internal static string SceneName(int index)
		{
			return index >= 0 && index < sceneNames.Count ? sceneNames[index] : "#" + index;
		}

		static void BuildScene(string name, bool additive)
		{
			if (!additive)
				foreach (GameObject go in objects.ToArray())
					if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneNames.IndexOf(name);
			List<GameObject> made = new List<GameObject>();
			building = made;
			try { scenes[name](); }
			finally { building = null; }
			Activate(made);
		}

		// ---- messages ----

		internal static void Send(GameObject go, string method, object value, SendMessageOptions options, bool broadcast)
		{
			if (go == null || !go.activeInHierarchy) return;
			bool found = false;
			foreach (GameObject g in broadcast ? Tree(go) : new List<GameObject> { go })
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (!(c is MonoBehaviour) || c.destroyed || Find(c.GetType(), method).Length == 0) continue;
					found = true;
					Call(c, method, value);
				}
			}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!", go);
		}

		/// <summary>Reports that two colliders touch: each object gets OnTriggerEnter with the other's collider.</summary>
		public static void Touch(Collider a, Collider b)
		{
			// No trigger flag or Rigidbody is checked, though Unity's physics sends OnTriggerEnter
			// only when a trigger collider and a Rigidbody take part.
			if (a == null || b == null || !a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) return;
			Send(a.gameObject, "OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver, false);
			Send(b.gameObject, "OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver, false);
		}

		static MethodInfo[] Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (methods.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition())) list.Add(m);
			return methods[key] = list.ToArray();
		}

		/// <summary>Calls a script method by name as the engine does; a coroutine method is started.</summary>
		static void Call(Component c, string method, object value)
		{
			object r = CallMethod(c, method, value, false);
			IEnumerator e = r as IEnumerator;
			if (e != null && c is MonoBehaviour) StartRoutine((MonoBehaviour)c, e, method);
		}

		internal static object CallMethod(Component c, string method, object value, bool quiet)
		{
			MethodInfo[] found = Find(c.GetType(), method);
			if (found.Length == 0) return null;
			MethodInfo m = found[0];
			foreach (MethodInfo x in found) if (x.GetParameters().Length == (value == null ? 0 : 1)) m = x;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) };
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException ex) { Fail(ex.InnerException); }
			catch (Exception ex) { Fail(ex); }
			return null;
		}

		static object Convert(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type)) return System.Convert.ChangeType(value, type);
			return value;
		}

		static void Guard(Action a)
		{
			try { a(); } catch (Exception ex) { Fail(ex); }
		}

		static void Fail(Exception ex)
		{
			Exceptions.Add(ex);
			Debug.LogException(ex);
		}

		// ---- coroutines ----

		internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator body, string method)
		{
			if (!mb.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Routine r = new Routine { body = body, owner = mb, method = method };
			mb.routines.Add(r);
			Advance(r);
			return new Coroutine { routine = r };
		}

		static void Advance(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception ex) { Fail(ex); more = false; }
			if (!more) { r.done = true; r.owner.routines.Remove(r); return; }
			r.wait = r.body.Current;
			r.frame = Time.frameCount;
			WaitForSeconds w = r.wait as WaitForSeconds;
			if (w != null) r.resumeAt = Time.time + w.seconds;
		}

		static void ResumeRoutines()
		{
			foreach (MonoBehaviour mb in Behaviours<MonoBehaviour>())
			{
				foreach (Routine r in mb.routines.ToArray())
				{
					if (r.done) { mb.routines.Remove(r); continue; }
					if (r.frame == Time.frameCount || !Ready(r)) continue;
					Advance(r);
				}
			}
		}

		static bool Ready(Routine r)
		{
			if (r.wait is WaitForSeconds) return Time.time >= r.resumeAt;
			if (r.wait is AsyncOperation) return ((AsyncOperation)r.wait).isDone;
			// The step blocks here for up to one frame's real time while the request runs, where
			// Unity's frame goes on without waiting.
			if (r.wait is WWW) { WWW w = (WWW)r.wait; if (!w.isDone) w.Wait((int)(Time.unscaledDeltaTime * 1000)); return w.isDone; }
			if (r.wait is Coroutine) { Routine inner = ((Coroutine)r.wait).routine; return inner == null || inner.done; }
			// Any other yielded value, null included, resumes on a later frame after Update; Unity
			// gives WaitForFixedUpdate and WaitForEndOfFrame their own points in the frame.
			return true;
		}
	}
}
