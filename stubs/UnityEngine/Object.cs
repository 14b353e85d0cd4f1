// A stand-in of the Unity engine: objects of the scene, their components and transforms.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		// Copies a GameObject with each of its components; the copy's scripts start on the next frame.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			foreach (Component component in source.components) {
				if (component is Transform) {
					continue;
				}
				// Unlike Unity, which also copies the object's children and applies the given
				// rotation, this copies only the object's own components and ignores the rotation.
				Component clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour) {
					((MonoBehaviour)clone).started = false;
				}
				copy.components.Add (clone);
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		// Calls the script's method of that name, private or public, if it has one.
		internal void Call (string methodName, object[] args) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && method.GetParameters ().Length == args.Length) {
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }
		public string tag = "";
		public bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return default (T);
		}

		public void SetActive (bool value) {
			// Unlike Unity, deactivating here leaves children active, so frames still run their
			// scripts and Find still finds them.
			active = value;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find (o => o.active && o.tag == tag);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.active && o.name == name);
		}

		public void SendMessage (string methodName) {
			SendMessage (methodName, null);
		}

		public void SendMessage (string methodName, object value) {
			object[] args = value == null ? new object[0] : new object[] { value };
			foreach (MonoBehaviour script in components.FindAll (c => c is MonoBehaviour)) {
				script.Call (methodName, args);
			}
		}
	}

	public class Transform : Component {
		Vector3 worldPosition;
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();

		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Vector3 eulerAngles;

		// Moving a transform moves its children with it.
		public Vector3 position {
			get { return worldPosition; }
			set {
				Vector3 moved = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) {
					child.position = child.position + moved;
				}
			}
		}

		// The world position stays as it is.
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}

		public void SetParent (Transform parent) {
			this.parent = parent;
		}

		public void Rotate (Vector3 eulers) {
			// This stub just adds the angles to eulerAngles, whereas Unity composes the rotation
			// in local space.
			eulerAngles = eulerAngles + eulers;
		}
	}
}
