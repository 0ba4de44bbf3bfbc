// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): not Unity's code, only the members that src/ calls. A new GameObject is outside the scene,
// as a prefab is, until Instantiate puts it into the scene (Engine.Scene).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		public static Object Instantiate(Object original)
		{
			// Unlike Unity, which returns a clone, the object passed in is itself put into the
			// scene and returned, so instantiating one loaded object twice yields the same object.
			GameObject go = (GameObject)original;
			Engine.Scene.Add(go);
			Engine.Wake(go);
			return go;
		}

		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			// Takes effect at once, unlike Unity, which destroys the object only after the current
			// frame's update loop.
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go == null) return;
			go.transform.parent = null;
			Engine.Scene.Remove(go);
			foreach (Component c in go.GetComponentsInChildren<Component>()) c.destroyed = c.gameObject.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active { get { return activeInHierarchy; } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		// in the scene: its root is one of Engine.Scene's
		internal bool live
		{
			get { return transform.parent == null ? Engine.Scene.Contains(this) : transform.parent.gameObject.live; }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (live) Engine.Wake(this);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
	}

	// Awake, Start and Update are found by name (Engine), as Unity does
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 position;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value == null) return;
				value.children.Add(this);
				Engine.Scene.Remove(gameObject);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}
}
