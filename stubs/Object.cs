// Stand-in for the Unity engine's object model (Object, Component, Behaviour, MonoBehaviour, GameObject, Transform).
// Unity is not in the project and no registry serves it; this is a plain stand-in that lets the scripts run:
// no renderer and no physics solver.
// No scene files exist, so the scene graph grows on demand, as if the scene held every object the scripts name:
// GameObject.Find and Transform.Find/FindChild find by name or '/' path, active or not, and create what is missing;
// GetComponent<T> and the rigidbody/collider/renderer/animation/audio shortcuts add a missing component when T is a
// stand-in type (UILabel, UISprite, Collider, ...) and return null for a missing game script.
// A prefab is an object outside the scene: its scripts do not run, and Instantiate copies it with its children and
// components (new ones of the same types) into the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool IsDestroyed { get { return false; } }

		// As in Unity, an object whose scene is gone compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.IsDestroyed;
			bool bNull = (object)b == null || b.IsDestroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return this == other as Object; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied. A component passed here throws, unlike Unity, which
			// clones that component's object and returns the copied component.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null) go = ((Component)target).gameObject;
			// Marks the whole root kept, while Unity keeps only root objects and warns when given
			// a child.
			go.transform.root.gameObject.kept = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool IsDestroyed { get { return gameObject.destroyed; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: changing it calls neither OnEnable nor OnDisable, as Unity would.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time });
		}

		public void StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null);
			Engine.Step(new Engine.Routine { owner = this, name = methodName, body = routine });
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Engine.Routine r in Engine.routines)
				if (r.owner == this && r.name == methodName) r.done = true;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, destroyed;
		bool active = true;

		public int layer;

		public Transform transform { get; private set; }

		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (inScene) Engine.roots.Add(this);
		}

		internal override bool IsDestroyed { get { return destroyed; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Refresh(this);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			if (typeof(T).Assembly == typeof(GameObject).Assembly) return (T)AddComponent(typeof(T));
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T) found.Add((T)c);
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			// Inactive children are included, unlike Unity's default, which skips them.
			foreach (GameObject go in Engine.Tree(this))
				foreach (Component c in go.components)
					if (c is T) found.Add((T)c);
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null && type.Assembly != typeof(GameObject).Assembly && Engine.roots.Contains(transform.root.gameObject))
			{
				Engine.behaviours.Add(mb);
				Engine.Wake(mb);
			}
			return c;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			GameObject first = Engine.roots.Find(root => root.name == parts[0]);
			if ((object)first == null) first = Engine.Objects().FirstOrDefault(go => go.name == parts[0]);
			if ((object)first == null) first = new GameObject(parts[0]);
			if (parts.Length == 1) return first;
			return first.transform.FindChild(path.Substring(parts[0].Length + 1)).gameObject;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		// Calls the method of that name on each of this object's scripts, whatever its access.
		public void SendMessage(string methodName, object value)
		{
			// A message that no script answers passes silently here; Unity by default logs an
			// error when no script has the method.
			foreach (Component c in components.ToArray())
			{
				System.Reflection.MethodInfo m = Engine.Method(c.GetType(), methodName);
				if (m != null) Engine.Call(c, m, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name, (object)parent == null);
			copy.layer = layer;
			copy.active = active;
			// Only scale, layer and active state carry over. Children start at zero local position
			// and identity rotation, and the new components keep no field values, whereas Unity
			// copies all of these.
			copy.transform.localScale = transform.localScale;
			if ((object)parent != null) copy.transform.parent = parent;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Copy(copy.transform);
			foreach (Component c in components)
				if (!(c is Transform)) copy.AddComponent(c.GetType());
			return copy;
		}
	}

	public enum Space { World }

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if ((object)parentTransform != null) parentTransform.children.Remove(this);
				else Engine.roots.Remove(gameObject);
				// The local position is kept, so the world position moves, whereas Unity's parent
				// setter keeps the world position.
				parentTransform = value;
				if ((object)value != null) value.children.Add(this);
				else Engine.roots.Add(gameObject);
			}
		}

		public Transform root { get { return (object)parentTransform == null ? this : parentTransform.root; } }

		public Vector3 position
		{
			// Parent scale is ignored; Unity scales the local position by each parent's scale.
			get { return (object)parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = (object)parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return (object)parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = (object)parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform Find(string path) { return FindChild(path); }

		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = t.children.Find(child => child.name == part);
				if ((object)next == null)
				{
					next = new GameObject(part, false).transform;
					next.parent = t;
				}
				t = next;
			}
			return t;
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

		public void Translate(Vector3 translation, Space relativeTo) { position = position + translation; }
	}
}
