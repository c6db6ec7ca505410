// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour, yield instructions, attributes): objects live in the loaded scene,
// get their messages from the frame loop in Host, and compare equal to null once destroyed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Dead(Object o) { return o is null || o.destroyed; }

		/// <summary>A destroyed object equals null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b)
		{
			if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Copies the original's whole object into the scene, its references to its own
		/// parts pointing at the copy's, and wakes it.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.CloneInto(map, null);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Value is Component c && !(c is Transform)) c.RemapFields(map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.WakeUp();
			return (T)map[original];
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		/// <summary>Destroys at the end of the frame, or after t seconds of scaled time.</summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			Host.QueueDestroy(obj, t);
		}

		/// <summary>The components of that type on active objects, in an array of that type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Host.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) found.Add(c);
			var result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}

		internal virtual void MarkDestroyed() { destroyed = true; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			inScene = !Host.makingPrefab;
			if (inScene) Host.AddToScene(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == active) return;
			active = value;
			// Activation here sends only Awake, to behaviours that have not had it, and
			// deactivation only stops coroutines. Unity also calls OnEnable and OnDisable.
			if (value) WakeUp();
			else ForEachInTree(go => { foreach (Component c in go.components) if (c is MonoBehaviour m) m.StopAll(); });
		}

		public bool CompareTag(string t) { return tag == t; }

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var attr = typeof(T).GetCustomAttribute<RequireComponent>();
			if (attr != null && !HasComponent(attr.type))
			{
				var required = (Component)Activator.CreateInstance(attr.type);
				required.gameObject = this;
				components.Add(required);
			}
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			if (inScene && !Host.building && activeInHierarchy && c is MonoBehaviour m) m.DoAwake();
			return c;
		}

		bool HasComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return true;
			return false;
		}

		/// <summary>The first active object of the scene with that name.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.SceneObjects())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject go in Host.SceneObjects())
				if (go.tag == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}

		internal void ForEachInTree(Action<GameObject> action)
		{
			action(this);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.ForEachInTree(action);
		}

		/// <summary>Awake for the behaviours that have not had it, where the object is active.</summary>
		internal void WakeUp()
		{
			if (!inScene || Host.building || !activeInHierarchy) return;
			ForEachInTree(go =>
			{
				if (!go.activeInHierarchy) return;
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour m) m.DoAwake();
			});
		}

		internal GameObject CloneInto(Dictionary<Object, Object> map, Transform parent)
		{
			bool wasPrefab = Host.makingPrefab;
			Host.makingPrefab = false;
			var copy = new GameObject(name) { tag = tag, layer = layer, active = active };
			Host.makingPrefab = wasPrefab;
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component cc = c.Copy();
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform.children) child.gameObject.CloneInto(map, copy.transform);
			return copy;
		}

		internal override void MarkDestroyed()
		{
			ForEachInTree(go =>
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.MarkDestroyed();
			});
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		/// <summary>A copy for Instantiate, with the engine's own state of it made anew.</summary>
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }

		/// <summary>Fields that point into the copied object point into the copy.</summary>
		internal void RemapFields(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(this);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(this, mapped);
					else if (v is Object[] arr && f.FieldType.GetElementType().IsSubclassOf(typeof(Object)))
					{
						var copy = (Object[])arr.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy[i] is Object e && map.TryGetValue(e, out Object me)) copy[i] = me;
						f.SetValue(this, copy);
					}
				}
		}
	}

	/// <summary>Position is the parent's position plus the local one; rotation and scale are the
	/// object's own.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// Only the parent's position is added here, whereas Unity also applies the parent's
			// rotation and scale to the local position.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void SetParent(Transform newParent)
		{
			if (parent != null) parent.children.Remove(this);
			// The local position is kept, so the world position moves with the new parent, unlike
			// Unity's SetParent, which by default keeps the world position.
			parent = newParent;
			if (parent != null) parent.children.Add(this);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public IEnumerator body;
			public object waiting;
			public int frame;
			public double until;
		}

		class Repeat
		{
			public string method;
			public double due;
			public float rate;
		}

		List<Routine> routines = new List<Routine>();
		List<Repeat> repeats = new List<Repeat>();
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));
		}

		/// <summary>Runs to the first yield now, then on from the frame loop.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Routine { body = routine };
			if (Step(r)) routines.Add(r);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			repeats.Add(new Repeat { method = methodName, due = Time.elapsed + time, rate = repeatRate });
		}

		public void CancelInvoke() { repeats.Clear(); }

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.routines = new List<Routine>();
			copy.repeats = new List<Repeat>();
			copy.awoken = copy.started = false;
			return copy;
		}

		internal void StopAll() { routines.Clear(); }

		internal void DoAwake()
		{
			if (awoken) return;
			awoken = true;
			Host.Send(this, "Awake");
		}

		/// <summary>Advances a routine; false once it has ended.</summary>
		bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Host.LogException(e);
				return false;
			}
			r.waiting = r.body.Current;
			r.frame = Host.frameCount;
			if (r.waiting is WaitForSeconds w) r.until = Time.elapsed + w.seconds;
			return true;
		}

		bool Ready(Routine r)
		{
			if (r.waiting is WaitForSeconds) return Time.elapsed + 1e-6 >= r.until;
			if (r.frame >= Host.frameCount) return false;
			if (r.waiting is CustomYieldInstruction c) return !c.keepWaiting;
			return true;
		}

		internal void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!routines.Contains(r) || !Ready(r)) continue;
				if (!Step(r)) routines.Remove(r);
			}
			foreach (Repeat rep in repeats.ToArray())
			{
				if (!repeats.Contains(rep) || Time.elapsed + 1e-6 < rep.due) continue;
				rep.due += rep.rate;
				Host.Send(this, rep.method);
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Checked once a frame, from the frame after the yield.</summary>
	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;
		/// <summary>
		/// Takes a single type, unlike Unity's attribute, which also has constructors for two or
		/// three.
		/// </summary>
		public RequireComponent(Type type) { this.type = type; }
	}
}
