// Stand-in for the game engine's scripting API (UnityEngine, 4.x style): a plain host that runs the
// scripts frame by frame, with no drawing. Not the engine; only the members the game calls.
// This file: the scene's objects, behaviours, coroutines, Invoke, overlaps and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (!a || !b) ? !a && !b : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		// Copies the object with its children and components; references into the original's own
		// hierarchy point at the copy's counterparts. The copy is a new root in the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here: any other original fails this cast, whereas
			// Unity also copies a component along with its object. The copies also get Awake and
			// OnEnable only at the next Frame, where Unity runs them inside Instantiate.
			var source = (GameObject)original;
			var map = new Dictionary<Object, Object>();
			var copy = Clone(source, null, map);
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform))) Remap(c, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, self = source.self };
			var t = copy.transform;
			map[source] = copy;
			map[source.transform] = t;
			t.localPos = source.transform.localPos;
			t.localRot = source.transform.localRot;
			t.localScale = source.transform.localScale;
			if (parent != null) { t.parentT = parent; parent.children.Add(t); }
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				var k = c.Copy();
				k.gameObject = copy;
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (var child in source.transform.children) Clone(child.gameObject, t, map);
			return copy;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var value = f.GetValue(c);
					if (value is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
					if (value is Object[] array && array.Any(e => e is Object && map.ContainsKey(e)))
					{
						var copy = (Object[])array.Clone();
						for (int i = 0; i < copy.Length; i++) if (copy[i] is Object e && map.TryGetValue(e, out var m)) copy[i] = m;
						f.SetValue(c, copy);
					}
				}
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		/// <summary>
		/// Only GameObjects are destroyed. For a component, obj as GameObject is null and Kill
		/// returns at once, so the component stays, unlike in Unity, which removes it.
		/// </summary>
		public static void Destroy(Object obj, float t) { Engine.destroys.Add((obj as GameObject, Engine.now + t)); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// Active in the hierarchy: itself and every parent.
		public bool active
		{
			get { return self && (transform.parent == null || transform.parent.gameObject.active); }
			set { SetActive(value); }
		}

		public void SetActiveRecursively(bool state)
		{
			SetActive(state);
			foreach (var child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
		}

		void SetActive(bool state)
		{
			self = state;
			// Switching an object on calls nothing here. Its OnEnable, and its Awake the first
			// time, wait for the next Frame, whereas Unity calls them inside the call that
			// activates it.
			if (!state) foreach (var b in components.OfType<MonoBehaviour>()) Engine.Disable(b);
		}

		/// <summary>
		/// Only an exact name matches. A path with slashes, which Unity accepts, finds nothing
		/// here.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component
	{
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);

		// A child keeps its offset from its parent when the parent moves or turns.
		public Transform parent
		{
			get { return parentT; }
			set
			{
				var p = position; var r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.position + parentT.rotation * localPos; }
			set { localPos = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		// Both work in the object's own axes.
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Rotate(Vector3 eulerAngles) { localRot = localRot * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, enabledCalled, started;

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.enabledCalled = copy.started = false;
			return copy;
		}

		// Runs the method's IEnumerator to its first yield at once.
		public void StartCoroutine(string methodName)
		{
			var routine = new Engine.Routine { owner = this, steps = (IEnumerator)Engine.Call(this, methodName) };
			if (Engine.Step(routine)) Engine.routines.Add(routine);
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Call_ { owner = this, method = methodName, due = Engine.now + time, rate = repeatRate });
		}

		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	// The host's side: runs frames, keeps prefabs out of the scene, loads scenes by the host's
	// builders, and records what the devices print.
	public static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public double due; public int frame; }
		internal class Call_ { public MonoBehaviour owner; public string method; public double due; public float rate; }

		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<string> printed = new List<string>();
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Call_> invokes = new List<Call_>();
		internal static readonly List<(GameObject obj, double due)> destroys = new List<(GameObject, double)>();
		internal static double now;
		static int frame;
		static string load;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Print(string line)
		{
			printed.Add(line);
			Console.WriteLine(line);
		}

		// The live objects: in the scene, not destroyed, active, in the order they were made.
		public static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && g.active).ToList(); }

		public static GameObject Named(string name) { return objects.FirstOrDefault(g => !g.destroyed && g.name == name); }

		// Keeps an object and its children out of the scene, to be copied by Instantiate.
		public static void Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (var child in go.transform.children) Prefab(child.gameObject);
		}

		internal static object Call(MonoBehaviour b, string method, params object[] args)
		{
			var key = (b.GetType(), method);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// DoNotWrapExceptions lets an exception from a script method leave Frame and end the
			// run, whereas Unity logs it and goes on with the other scripts.
			return m == null ? null : m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static bool Live(MonoBehaviour b) { return b && b.gameObject.active; }

		static List<MonoBehaviour> Behaviours() { return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

		internal static void Disable(MonoBehaviour b)
		{
			if (!b.enabledCalled) return;
			b.enabledCalled = false;
			Call(b, "OnDisable");
		}

		internal static bool Step(Routine r)
		{
			if (!r.steps.MoveNext()) return false;
			r.frame = frame;
			r.due = now + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}

		// One frame of 1/60 s of game time, scaled by Time.timeScale.
		public static void Frame()
		{
			frame++;
			// Every frame lasts a fixed 1/60 s times timeScale, and smoothDeltaTime equals
			// deltaTime, whereas Unity measures the real frame time.
			Time.deltaTime = Time.smoothDeltaTime = Time.timeScale / 60f;
			now += Time.deltaTime;
			var behaviours = Behaviours();
			foreach (var b in behaviours)
			{
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
				if (!b.enabledCalled) { b.enabledCalled = true; Call(b, "OnEnable"); }
			}
			foreach (var b in behaviours.Where(b => !b.started && Live(b))) { b.started = true; Call(b, "Start"); }
			foreach (var b in behaviours.Where(Live)) Call(b, "Update");
			foreach (var r in routines.ToList())
			{
				if (!Live(r.owner)) routines.Remove(r);
				else if (r.frame < frame && r.due <= now + 1e-6 && !Step(r)) routines.Remove(r);
			}
			foreach (var i in invokes.ToList().Where(i => i.due <= now + 1e-6))
			{
				if (!i.owner) { invokes.Remove(i); continue; }
				if (!Live(i.owner)) continue;
				if (i.rate < 0) invokes.Remove(i); else i.due += i.rate;
				Call(i.owner, i.method);
			}
			// Overlap messages come after Update, coroutines and Invoke in the same frame, whereas
			// Unity sends them from its physics step before Update.
			Overlaps();
			GUI.labels.Clear();
			foreach (var b in Behaviours()) Call(b, "OnGUI");
			foreach (var d in destroys.ToList().Where(d => d.due <= now + 1e-6)) { destroys.Remove(d); Kill(d.obj); }
			if (load != null) Load(load);
			Input.EndFrame();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60) && !quit; i++) Frame();
		}

		// When two colliders begin to overlap on the ground plane, the behaviours of the newer
		// object hear of it first, then those of the older one.
		static void Overlaps()
		{
			var colliders = Live().Where(g => g.components.OfType<MonoBehaviour>().All(b => b.started))
				.Select(g => g.collider).Where(c => c != null).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a.Overlaps(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					Tell(b, a);
					Tell(a, b);
				}
			touching = now;
		}

		static void Tell(Collider to, Collider other)
		{
			foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				// No Rigidbody is needed here: any two overlapping colliders send these messages,
				// whereas Unity sends none unless one of them has a Rigidbody.
				if (to.isTrigger || other.isTrigger) Call(b, "OnTriggerEnter", other);
				else Call(b, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
			}
		}

		static void Kill(GameObject go)
		{
			if (!go) return;
			foreach (var child in go.transform.children.ToList()) Kill(child.gameObject);
			foreach (var c in go.components)
			{
				if (c is MonoBehaviour b) Disable(b);
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		internal static void LoadLevel(string name) { load = name; }

		static void Clear()
		{
			load = null;
			foreach (var go in objects.Where(g => g.transform.parent == null).ToList()) Kill(go);
			routines.Clear(); invokes.Clear(); destroys.Clear(); touching.Clear();
		}

		// Loads a scene now: the scene's objects go and the host's builder makes the new one.
		public static void Load(string name)
		{
			Clear();
			Application.loadedLevelName = name;
			Print("scene " + name);
			if (scenes.TryGetValue(name, out var build)) build();
			else Print("scene " + name + " is missing");
		}

		// Back to a fresh start, as a new run of the program.
		public static void Reset()
		{
			Clear();
			printed.Clear();
			GUI.labels.Clear();
			Input.Release();
			Input.EndFrame();
			now = 0; frame = 0; quit = false;
			Time.timeScale = 1;
			Random.seed = 0;
		}
	}
}
