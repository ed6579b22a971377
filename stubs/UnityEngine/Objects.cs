// Stand-in for the Unity engine (not the engine): objects, components, transforms and behaviours,
// with only the members the game's scripts and the example call. The host's own part is Host.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => this == o as Object;
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (original is Component c ? c.gameObject : (GameObject)original).Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour b in copy.GetComponentsInChildren<MonoBehaviour>())
				b.Send("Awake");
			// In this stub every behaviour in the copy gets Awake here, even when the copy is
			// inactive; Unity sends Awake only to active objects.
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}

		// Removed at the end of the frame in which t seconds of game time have passed.
		public static void Destroy(Object obj, float t = 0)
		{
			if (obj)
				Host.removals.Add((obj, Time.time + t));
		}

		internal virtual void Remove() => destroyed = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal bool active = true, inScene = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// This sends no OnEnable, OnDisable or first-time Awake, unlike Unity's SetActive.
		/// </summary>
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// The engine's serializer fills a script's public GUIStyle fields.
			foreach (FieldInfo f in type.GetFields().Where(f => f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null))
				f.SetValue(c, new GUIStyle());
			components.Add(c);
			if (c is MonoBehaviour b && inScene && activeInHierarchy)
				b.Send("Awake");
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public Component GetComponentInChildren(Type type) =>
			!activeInHierarchy ? null : GetComponent(type) ?? transform.children.Select(t => t.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c != null);

		internal IEnumerable<T> GetComponentsInChildren<T>() =>
			components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToList();

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, layer = layer, active = active };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Skip(1))
			{
				// MemberwiseClone makes a shallow copy, so fields that point at objects inside the
				// original still point there; Unity's Instantiate remaps such references to the
				// copy.
				Component k = c.Copy();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Clone(copy.transform);
			return copy;
		}

		internal override void Remove()
		{
			base.Remove();
			Host.objects.Remove(this);
			transform.parent?.children.Remove(transform);
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponentInChildren(Type type) => gameObject.GetComponentInChildren(type);
		internal virtual Component Copy() => (Component)MemberwiseClone();

		internal override void Remove()
		{
			base.Remove();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field, so changing it sends no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
		public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(c => c.target == this && c.method == methodName);
		public static void print(object message) => Debug.Log(message);

		// Sends a message as the engine does: to the method of that name, public or not, if there is one.
		internal void Send(string message, params object[] args)
		{
			(Type, string) key = (GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored and nothing is added, while Unity adds the required component along
		/// with the script.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
