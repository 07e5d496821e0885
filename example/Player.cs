// The player's side of the example host: reads one command a line and plays it as the phone would
// (touches, tilt, the back key, the SIM carrier's answer), the physics (colliders touching) and the
// display (printing the screen).
using System;
using System.Globalization;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using UnityEngine;

namespace Example
{
	public class Player
	{
		public const float Frame = 1f / 60f;

		/// <summary>A fresh install: no saves, every static of the game as at a new process start.</summary>
		public static Player Launch() { return Start(false); }

		/// <summary>The app started again: saves kept, everything else new.</summary>
		public static Player Relaunch() { return Start(true); }

		static Player Start(bool keepSaves)
		{
			string loginServer = BuildCfg.DailyRewardUrl;
			foreach (Type t in typeof(MainMenu).Assembly.GetTypes())
				if (!t.ContainsGenericParameters && (t.Namespace == null || !t.Namespace.StartsWith("UnityEngine"))) ResetStatics(t);
			BuildCfg.DailyRewardUrl = loginServer;
			if (keepSaves) EngineHost.Restart(); else EngineHost.Reset();
			Scenes.Register();
			EngineHost.Start();
			return new Player();
		}

		/// <summary>Sets a class's statics as a new process has them: defaults, then its static constructor run again.</summary>
		static void ResetStatics(Type t)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer == null) return;
			DynamicMethod rerun = new DynamicMethod("cctor", null, Type.EmptyTypes, t.Module, true);
			ILGenerator il = rerun.GetILGenerator();
			il.Emit(OpCodes.Call, t.TypeInitializer);
			il.Emit(OpCodes.Ret);
			rerun.Invoke(null, null);
		}

		public void Wait(float seconds) { EngineHost.Run(seconds, Frame); }

		/// <summary>Plays one command line; returns an error text, or null.</summary>
		public string Do(string line)
		{
			string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return null;
			try
			{
				switch (w[0])
				{
					case "wait": Wait(F(w[1])); return null;
					case "press": return Press(w[1], w.Length > 3 ? new Vector2(F(w[2]), F(w[3])) : (Vector2?)null);
					case "drag": return Drag(w[1], new Vector2(F(w[2]), F(w[3])));
					case "slider": return Slide(w[1], F(w[2]));
					case "tilt": Input.acceleration = new Vector3(F(w[1]), F(w[2]), w.Length > 3 ? F(w[3]) : 0); EngineHost.Step(Frame); return null;
					case "flick": return Flick(w.Length > 1 ? F(w[1]) : 20);
					case "back": Input.PressKey(KeyCode.Escape); EngineHost.Step(Frame); return null;
					case "touch": return Touching(w[1], w[2]);
					case "catch": return Catch(w.Length > 1 ? w[1] : null);
					case "sim": return Sim(w[1]);
					case "screen": Print(); return null;
					default: return "unknown command: " + w[0];
				}
			}
			catch (Exception ex) when (ex is IndexOutOfRangeException || ex is FormatException)
			{
				return "bad command: " + line.Trim();
			}
		}

		static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		/// <summary>Finds an active object by name or by the tail of its path ("Parent/Child").</summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			foreach (GameObject go in EngineHost.Live())
			{
				if (!go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = parts.Length - 1;
				while (i >= 0 && t != null && t.gameObject.name == parts[i]) { t = t.parent; i--; }
				if (i < 0) return go;
			}
			return null;
		}

		/// <summary>An NGUI button: pressed, released and clicked, with the touch at a position if given.</summary>
		public string Press(string name, Vector2? at = null)
		{
			GameObject go = Find(name);
			if (go == null) return "no active object " + name;
			if (at.HasValue) Input.AddTouch(at.Value);
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			EngineHost.Step(Frame);
			if (go.activeInHierarchy)
			{
				if (at.HasValue) Input.AddTouch(at.Value);
				go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
			EngineHost.Step(Frame);
			return null;
		}

		public string Drag(string name, Vector2 delta)
		{
			GameObject go = Find(name);
			if (go == null) return "no active object " + name;
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
			EngineHost.Step(Frame);
			if (go.activeInHierarchy) go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			EngineHost.Step(Frame);
			return null;
		}

		public string Slide(string name, float value)
		{
			GameObject go = Find(name);
			UISlider s = go == null ? null : go.GetComponent<UISlider>();
			if (s == null) return "no active slider " + name;
			s.sliderValue = value;
			if (s.eventReceiver != null) s.eventReceiver.SendMessage(s.functionName, s.sliderValue, SendMessageOptions.DontRequireReceiver);
			EngineHost.Step(Frame);
			return null;
		}

		/// <summary>A quick tilt of the phone towards the player: the gyro's rate on x for one frame.</summary>
		public string Flick(float rate)
		{
			Input.gyro.rotationRate = new Vector3(rate, 0, 0);
			EngineHost.Step(Frame);
			Input.gyro.rotationRate = Vector3.zero;
			EngineHost.Step(Frame);
			return null;
		}

		/// <summary>The physics' part: two named objects' colliders touch.</summary>
		public string Touching(string a, string b)
		{
			GameObject ga = Find(a), gb = Find(b);
			if (ga == null || gb == null) return "no active object " + (ga == null ? a : b);
			EngineHost.Touch(ga.GetComponent<Collider>(), gb.GetComponent<Collider>());
			EngineHost.Step(Frame);
			return null;
		}

		/// <summary>How far from its centre the net reaches in the sea's x-y plane (world units). The scene gives the net no
		/// size: its collider is taken as a default unit box, 0.25 across under NetRoot's scale, so 0.125, plus half a fish
		/// (a tide's fish swim 0.25 apart).</summary>
		public const float NetReach = 0.25f;

		/// <summary>The physics' part of a lift: the net's live collider touches the nearest fish (of that name if given) within its reach.</summary>
		public string Catch(string name)
		{
			GameObject net = null, fish = null;
			foreach (GameObject go in EngineHost.Live())
				if (go.name == "paicollider" && go.activeInHierarchy && go.GetComponent<Collider>().enabled) net = go;
			if (net == null) return "the net is not down";
			foreach (GameObject go in EngineHost.Live())
			{
				Collider c = go.GetComponent<Collider>();
				if (go.layer != 9 || c == null || !c.enabled || !go.activeInHierarchy || name != null && go.name != name) continue;
				if (Flat(go, net) <= NetReach * NetReach && (fish == null || Flat(go, net) < Flat(fish, net))) fish = go;
			}
			if (fish == null) return "no fish under the net";
			EngineHost.Touch(net.GetComponent<Collider>(), fish.GetComponent<Collider>());
			EngineHost.Step(Frame);
			return null;
		}

		static float Flat(GameObject a, GameObject b)
		{
			Vector3 d = a.transform.position - b.transform.position;
			return d.x * d.x + d.y * d.y;
		}

		/// <summary>The physics' part for the coins, on the coins' target: a coin that reaches it touches its collider.</summary>
		public class GoldRecContact : MonoBehaviour
		{
			void Update()
			{
				foreach (GameObject go in EngineHost.Live())
					if (Vector3.Distance(go.transform.position, transform.position) < 0.1f && go.GetComponent<gold>() != null && go.activeInHierarchy)
						EngineHost.Touch(go.GetComponent<Collider>(), GetComponent<Collider>());
			}
		}

		/// <summary>The phone's answer to the store's SIM question (a SIMTYPE number).</summary>
		public string Sim(string code)
		{
			GameObject go = GameObject.Find("PayWrapper_mm_Handler");
			if (go == null) return "no store handler";
			go.SendMessage("SetSimType", code);
			EngineHost.Step(Frame);
			return null;
		}

		/// <summary>The display: the loaded scene and the text of the active labels.</summary>
		public void Print()
		{
			StringBuilder sb = new StringBuilder("== " + Application.loadedLevelName);
			foreach (GameObject go in EngineHost.Live())
			{
				UILabel l = go.GetComponent<UILabel>();
				if (l != null && l.enabled && go.activeInHierarchy && l.text != "") sb.Append("\n  " + go.name + ": " + l.text);
			}
			Console.WriteLine(sb.ToString());
		}
	}
}
