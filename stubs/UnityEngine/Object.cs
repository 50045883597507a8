// A stand-in for the Unity engine: objects, the hierarchy and its components. Destroyed objects
// compare equal to null, as in the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string nameField;
		internal bool destroyed;
		public virtual string name { get { return nameField; } set { nameField = value; } }

		public static bool operator == (Object a, Object b)
		{
			bool an = ReferenceEquals (a, null) || a.destroyed, bn = ReferenceEquals (b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored in this stub. Unity applies it to the copy.
			return Engine.Instantiate (original, position);
		}

		public static void Destroy (Object obj, float t = 0) { Engine.Destroy (obj, t); }

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : (GameObject)obj;
			go.transform.root.gameObject.keep = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfField = true, prefab, keep;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Engine.objects.Add (this);
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			Attach (c);
			if (!prefab && activeInHierarchy) Engine.Send (c, "Awake");
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed) return c as T;
			return null;
		}

		public T GetComponentInChildren<T> () where T : class
		{
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children) {
				if (found != null) break;
				if (child.gameObject.activeInHierarchy) found = child.gameObject.GetComponentInChildren<T> ();
			}
			return found;
		}

		public T GetComponentInParent<T> () where T : class
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T> ();
				if (found != null) return found;
			}
			return null;
		}

		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy {
			get { return activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// SetActive only stores the flag here. Unity also calls OnEnable or OnDisable on the
		/// object's scripts when the state changes.
		/// </summary>
		public void SetActive (bool value) { activeSelfField = value; }

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && !go.destroyed && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () where T : class { return gameObject.GetComponentInChildren<T> (); }
		public T GetComponentInParent<T> () where T : class { return gameObject.GetComponentInParent<T> (); }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Renderer renderer { get { return gameObject.renderer; } }
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time) { Engine.invokes.Add (new Engine.Timer { target = this, method = methodName, left = time }); }
	}

	public class Transform : Component
	{
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Vector3 lossyScale { get { return parentField == null ? localScale : Vector3.Scale (parentField.lossyScale, localScale); } }

		public Vector3 position {
			get { return parentField == null ? localPosition : parentField.position + Vector3.Scale (localPosition, parentField.lossyScale); }
			set {
				if (parentField == null) { localPosition = value; return; }
				Vector3 d = value - parentField.position, s = parentField.lossyScale;
				localPosition = new Vector3 (s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}

		public Transform parent {
			get { return parentField; }
			set {
				Vector3 p = position;
				if (parentField != null) parentField.children.Remove (this);
				parentField = value;
				if (value != null) value.children.Add (this);
				position = p;
			}
		}

		public Transform root { get { return parentField == null ? this : parentField.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }

		public Transform FindChild (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.Find (c => c.gameObject.name == part && !c.destroyed);
				if (t == null) return null;
			}
			return t;
		}

		public void Translate (Vector3 translation) { position = position + translation; }
	}
}
