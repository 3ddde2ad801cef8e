// Stand-in for the Unity engine: objects, components and behaviours. No parent hierarchy: an
// object's active flag is its own.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		bool active = true;
		internal bool alive = true;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.Add(this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeInHierarchy {
			get { return active; }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () where T : class {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Adding a RectTransform replaces the object's Transform, as for UI objects.</summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			if (component is Transform) {
				components.Remove(transform);
				transform = component as Transform;
			}
			components.Add(component);
			return component;
		}

		public static GameObject Find (string name) {
			return Host.Objects.FirstOrDefault(o => o.active && o.name == name);
		}

		public static GameObject FindWithTag (string tag) {
			return Host.Objects.FirstOrDefault(o => o.active && o.tag == tag);
		}

		/// <summary>
		/// Calls the named method, public or private, on each component that has it, with the one
		/// argument when given.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (Component c in components.ToList()) {
				MethodInfo m = Host.Find(c.GetType(), methodName, value == null ? 0 : 1);
				if (m == null)
					continue;
				received = true;
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, value == null ? null : new object[] { value }, null);
			}
			if (!received)
				Console.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake;
		internal bool started;

		/// <summary>Calls the named method after delay seconds of scaled time.</summary>
		public void Invoke (string methodName, float time) {
			Host.Invoke(this, methodName, time, 0);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Host.Invoke(this, methodName, time, repeatRate);
		}

		public static void print (object message) {
			Console.WriteLine(message);
		}
	}
}
