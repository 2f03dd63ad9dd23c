// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour. It keeps the scene as a list in creation order and runs messages as shared/HOST.md says.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		/// <summary>
		/// Destruction happens at once in this stub, sending OnDisable and OnDestroy during the
		/// call, unlike Unity, which destroys the object at the end of the frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (!o) return;
			if (o is GameObject g) g.DestroyTree();
			else if (o is Component c) c.gameObject.Remove(c);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? (o as Component)?.gameObject;
			if (g) g.transform.root.gameObject.persistent = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = src.Copy(null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (GameObject g in copy.Tree()) g.Wake();
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";
		internal bool activeSelf = true, persistent;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Host.scene.Add(this);
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject g in Tree()) g.SetActive(state);
		}

		void SetActive(bool state)
		{
			if (state == activeSelf) return;
			activeSelf = state;
			if (state) Wake();
			else foreach (MonoBehaviour mb in Behaviours()) if (mb.enabled) Host.Send(mb, "OnDisable");
		}

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree())).ToList();

		internal IEnumerable<MonoBehaviour> Behaviours() => components.OfType<MonoBehaviour>().ToList();

		// Awake for each behaviour not yet awake, and OnEnable for each enabled one; only on an active object.
		internal void Wake()
		{
			if (!activeSelf || Host.building) return;
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (destroyed) return;
				if (!mb.awake)
				{
					mb.awake = true;
					Host.Send(mb, "Awake");
				}
				if (mb.enabled) Host.Send(mb, "OnEnable");
			}
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type t)
		{
			Component c = Attach((Component)Activator.CreateInstance(t));
			if (c is Camera cam) cam.shown = ++Camera.stamp;
			if (c is MonoBehaviour mb && activeSelf && !Host.building)
			{
				mb.awake = true;
				Host.Send(mb, "Awake");
				Host.Send(mb, "OnEnable");
			}
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type t) => components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();

		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			foreach (GameObject g in Host.Live().Where(g => g.activeSelf))
			{
				Transform t = g.transform;
				for (int i = parts.Length - 1; i >= 0 && t != null && t.name == parts[i]; i--)
					if (i == 0) return g;
					else t = t.parent;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().Where(g => g.activeSelf && g.tag == tag).ToArray();

		internal void Remove(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.enabled && activeSelf && mb.awake) Host.Send(mb, "OnDisable");
				Host.Send(mb, "OnDestroy");
			}
			c.destroyed = true;
			components.Remove(c);
		}

		internal void DestroyTree()
		{
			foreach (GameObject g in Tree())
			{
				if (g.destroyed) continue;
				g.destroyed = true;
				foreach (Component c in g.components.ToList())
				{
					if (c is MonoBehaviour mb && mb.awake)
					{
						if (mb.enabled && g.activeSelf) Host.Send(mb, "OnDisable");
						Host.Send(mb, "OnDestroy");
					}
					c.destroyed = true;
				}
				Host.scene.Remove(g);
			}
			if (transform.parent) transform.parent.children.Remove(transform);
		}

		// A copy with each component's fields as they stand, and its children.
		internal GameObject Copy(Transform parent)
		{
			GameObject g = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			g.transform.parent = parent;
			g.transform.localPosition = transform.localPosition;
			g.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Where(c => c is not Transform))
			{
				// Clone copies fields as references, so a field that points into the original's
				// hierarchy keeps pointing there, unlike Unity, which remaps such references to
				// the matching parts of the copy.
				Component k = c.Clone();
				if (k is Camera cam) cam.shown = ++Camera.stamp;
				g.Attach(k);
			}
			foreach (Transform child in transform.children.ToList()) child.gameObject.Copy(g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		internal virtual Component Clone()
		{
			Component c = (Component)MemberwiseClone();
			c.destroyed = false;
			return c;
		}

		public Component GetComponent(Type t) => gameObject.GetComponent(t);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Animation animation => gameObject.animation;
		public AudioSource audio => gameObject.audio;
		public Camera camera => gameObject.camera;
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get => parentT ? parentT.position + parentT.rotation * localPosition : localPosition;
			set => localPosition = parentT ? Quaternion.Inverse(parentT.rotation) * (value - parentT.position) : value;
		}

		public Quaternion rotation
		{
			get => parentT ? parentT.rotation * localRotation : localRotation;
			set => localRotation = parentT ? Quaternion.Inverse(parentT.rotation) * value : value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public Vector3 right => rotation * new Vector3(1, 0, 0);

		// Setting the parent keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get => parentT;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentT) parentT.children.Remove(this);
				parentT = value;
				if (value) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root => parentT ? parentT.root : this;

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				Toggled(value);
			}
		}

		internal virtual void Toggled(bool value) { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		internal int guiDepth;

		internal override void Toggled(bool value)
		{
			if (awake && gameObject.activeSelf && !destroyed) Host.Send(this, value ? "OnEnable" : "OnDisable");
		}

		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => Host.StartCoroutine(this, routine);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
