// Stand-in for the game engine, not the engine: objects, components, behaviours and the clone
// that Instantiate makes. The frame loop that calls the behaviours is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName;
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		/// <summary>A destroyed object compares equal to null, as the engine's does.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> made = new List<Component>();
			GameObject root = Clone(src, null, map, made);
			root.name = src.name + "(Clone)";
			// Only public instance fields are copied, with references into the source tree swapped
			// for their clones; the engine also copies private fields marked for serialization.
			foreach (Component c in made)
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					f.SetValue(map[c], Remap(f.GetValue(c), map));
			root.transform.position = position;
			root.transform.rotation = rotation;
			// A clone always starts active, even when its source is inactive; the engine gives the
			// clone the source's active state.
			root.active = true;
			foreach (Component c in made)
				Engine.Awake((Component)map[c]);
			return original is GameObject ? root : map[original];
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> made)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.transform.SetParent(parent, src.transform.localPosition, src.transform.localRotation);
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				map[c] = Engine.Add(go, c.GetType(), false);
				made.Add(c);
			}
			foreach (Transform child in src.transform)
				Clone(child.gameObject, go.transform, map, made);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if ((object)o != null && map.ContainsKey(o)) return map[o];
			Array a = value as Array;
			if (a == null) return value;
			a = (Array)a.Clone();
			for (int i = 0; i < a.Length; i++)
				a.SetValue(Remap(a.GetValue(i), map), i);
			return a;
		}

		/// <summary>Takes effect at the end of the frame; null does nothing.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null) Engine.destroying.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			// The root is marked even when obj is a child, whereas the engine only keeps root
			// objects and leaves a child alone.
			go.transform.root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;
		bool isActive = true;
		Transform trans;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			trans = (Transform)Engine.Add(this, typeof(Transform), false);
		}

		public Transform transform { get { return trans; } }

		/// <summary>Setting it sets every child too.</summary>
		public bool active
		{
			get { return isActive; }
			set
			{
				isActive = value;
				foreach (Transform child in trans)
					child.gameObject.active = value;
			}
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)Engine.Add(this, typeof(T), true); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public static GameObject Find(string name) { return Engine.Live().Find(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return Engine.Live().Find(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().FindAll(g => g.tag == tag).ToArray(); }

		/// <summary>A renderer and a box collider of size 1.</summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<Renderer>();
			go.AddComponent<Collider>();
			return go;
		}
	}

	public enum PrimitiveType { Sphere }

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public bool enabled = true;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public bool useGUILayout = true;

		public void Invoke(string method, float delay) { Engine.timers.Add(new Engine.Timer(this, method, null, Time.time + delay, -1)); }
		public void InvokeRepeating(string method, float delay, float rate) { Engine.timers.Add(new Engine.Timer(this, method, null, Time.time + delay, rate)); }
		public void CancelInvoke() { Engine.timers.RemoveAll(t => t.owner == this && t.routine == null); }
		public void CancelInvoke(string method) { Engine.timers.RemoveAll(t => t.owner == this && t.method == method); }

		/// <summary>Runs the named IEnumerator method up to its first yield now.</summary>
		public void StartCoroutine(string method)
		{
			// Returns nothing here, where the engine returns a Coroutine.
			Engine.Step(new Engine.Timer(this, method, (IEnumerator)Engine.Call(this, method, null), 0, -1));
		}

		public static void print(object message) { Engine.Print(message + string.Empty); }
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Transform parentT;
		List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentT; }
			set { Vector3 p = position; Quaternion r = rotation; SetParent(value, Vector3.zero, Quaternion.identity); position = p; rotation = r; }
		}

		internal void SetParent(Transform p, Vector3 lp, Quaternion lr)
		{
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			localPos = lp;
			localRot = lr;
		}

		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }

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

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }

		/// <summary>Along the transform's own axes.</summary>
		public void Translate(Vector3 v) { position += rotation * v; }
		public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }
		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
		public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
		public void LookAt(Vector3 point, Vector3 worldUp) { rotation = Quaternion.LookRotation(point - position, worldUp); }
		/// <summary>
		/// Only a direct child with exactly this name is found; the engine's Find also takes a
		/// slash-separated path to deeper children.
		/// </summary>
		public Transform Find(string name) { return children.Find(c => c.name == name); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
