// Stand-in for the Unity engine (the host program): objects, components and transforms, with only
// the members that the game's scripts, the example and the tests use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		// Clones a GameObject with its components and children, as a prefab is instantiated.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be cloned here; any other Object fails the cast, whereas Unity
			// also clones a component along with its object and returns the copy's component.
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// The object goes at the end of the frame.
		public static void Destroy(Object obj) {
			// Only GameObjects are destroyed here; a component fails the cast, whereas Unity
			// removes just that component.
			Host.Destroy((GameObject)obj);
		}

		internal Object Copy() {
			return (Object)MemberwiseClone();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		List<Component> m_Components = new List<Component>();

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Host.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>
		/// The name is compared whole, so a path with slashes finds nothing unless some object has
		/// that exact name, whereas Unity follows such a path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject go in Host.Objects) {
				if (go.name == name) {
					return go;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType) {
			return Attach((Component)Activator.CreateInstance(componentType));
		}

		Component Attach(Component component) {
			component.gameObject = this;
			m_Components.Add(component);
			if (component is MonoBehaviour) {
				Host.Call(component, "Awake");
			}
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type) {
			foreach (Component c in m_Components) {
				if (type.IsInstanceOfType(c)) {
					return c;
				}
			}
			return null;
		}

		// By the name of the component's class or of a class it derives from.
		public Component GetComponent(string type) {
			foreach (Component c in m_Components) {
				for (Type t = c.GetType(); t != null; t = t.BaseType) {
					if (t.Name == type) {
						return c;
					}
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (Component c in m_Components) {
				if (c is T) {
					found.Add((T)c);
				}
			}
			return found.ToArray();
		}

		// Calls the method of that name on every script of this object, private ones too.
		public void SendMessage(string methodName) {
			Send(methodName, new object[0]);
		}

		public void SendMessage(string methodName, object value) {
			Send(methodName, new object[] { value });
		}

		void Send(string methodName, object[] args) {
			bool received = false;
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>()) {
				received |= Host.Call(script, methodName, args);
			}
			if (!received) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal GameObject Clone(Transform parent) {
			GameObject clone = new GameObject(name);
			clone.tag = tag;
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localScale = transform.localScale;
			foreach (Component c in m_Components) {
				if (!(c is Transform)) {
					clone.Attach((Component)c.Copy());
				}
			}
			foreach (Transform child in transform) {
				child.gameObject.Clone(clone.transform);
			}
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here: switching it calls no OnEnable or OnDisable, as Unity's property
		/// does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool m_Started;

		// Calls the method of that name after the given seconds of scaled time.
		public void Invoke(string methodName, float time) {
			Host.Invoke(this, methodName, time);
		}
	}

	// Local position, rotation and scale under the parent; world values follow from the parents.
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform m_Parent;
		List<Transform> m_Children = new List<Transform>();

		// A new parent keeps the world position and rotation.
		public Transform parent {
			get { return m_Parent; }
			// Only position and rotation are kept here; localScale stays unchanged, whereas Unity
			// also adjusts it to keep the world scale.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (m_Parent != null) {
					m_Parent.m_Children.Remove(this);
				}
				m_Parent = value;
				if (value != null) {
					value.m_Children.Add(this);
				}
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
			set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}

		public Vector3 TransformPoint(Vector3 point) {
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return m_Parent == null ? p : m_Parent.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point) {
			if (m_Parent != null) {
				point = m_Parent.InverseTransformPoint(point);
			}
			Vector3 p = Quaternion.Inverse(localRotation) * (point - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public void LookAt(Vector3 worldPosition) {
			rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
		}

		// The children.
		public IEnumerator GetEnumerator() {
			return m_Children.ToArray().GetEnumerator();
		}
	}
}
