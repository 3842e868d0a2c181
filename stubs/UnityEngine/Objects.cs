// Stand-in of the Unity engine: objects, game objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aliveA = a, aliveB = b;
			if (!aliveA || !aliveB) {
				return aliveA == aliveB;
			}
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// Equals compares references only, so a destroyed object is not Equals(null) here even
		/// though == treats it as null. In Unity, Equals follows the same rule as ==.
		/// </summary>
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Unity's ToString gives the name followed by the type in parentheses; this stub gives the
		/// name alone.
		/// </summary>
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject original is cloned here, because the as cast turns a component
			// into null before Engine.Clone. Unity also accepts a component, copies its whole
			// object and returns the copy's matching component.
			return (T)(Object)Engine.Clone(original as GameObject, position, rotation);
		}

		/// <summary>Destroys the object at the end of the frame in which t seconds have passed.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.RequestDestroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component).gameObject;
			go.transform.root.gameObject.persistent = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectOfType(typeof(T)) as T;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects) {
				if (go.InScene && go.activeInHierarchy) {
					foreach (Component c in go.components) {
						if (type.IsInstanceOfType(c)) {
							return c;
						}
					}
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool activeSelfValue = true;
		internal bool asset;
		internal bool persistent;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool InScene { get { return !destroyed && !transform.root.gameObject.asset; } }

		public void SetActive(bool value)
		{
			if (value == activeSelfValue) {
				return;
			}
			List<MonoBehaviour> wasActive = Engine.Running(this);
			activeSelfValue = value;
			List<MonoBehaviour> nowActive = Engine.Running(this);
			foreach (MonoBehaviour mb in wasActive) {
				if (!nowActive.Contains(mb)) {
					Engine.Call(mb, "OnDisable");
				}
			}
			foreach (MonoBehaviour mb in nowActive) {
				if (!wasActive.Contains(mb)) {
					Engine.Call(mb, "OnEnable");
				}
			}
			Engine.Flush();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.Flush();
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb) {
				Engine.behaviours.Add(mb);
				Engine.pending.Add(mb);
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) {
				if (c is T t && !c.destroyed) {
					return t;
				}
			}
			return default(T);
		}

		/// <summary>The first active object in the scene with this name, or null.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects) {
				if (go.InScene && go.activeInHierarchy && go.name == name) {
					return go;
				}
			}
			return null;
		}

		/// <summary>
		/// Calls the named method on every behaviour of this object; one that returns IEnumerator is
		/// started as a coroutine.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour mb && Engine.Find(mb.GetType(), methodName, value != null) != null) {
					received = true;
					Engine.Call(mb, methodName, value);
				}
			}
			if (!received) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// MonoBehaviour derives from Component here, not from Behaviour as in Unity. So it keeps its
	/// own enabled, and GetComponent&lt;Behaviour&gt;() does not find it.
	/// </summary>
	public class MonoBehaviour : Component
	{
		[SerializeField]
		bool enabledValue = true;
		internal bool awoken;
		internal bool started;

		public bool enabled
		{
			get { return enabledValue; }
			set {
				if (value == enabledValue) {
					return;
				}
				bool was = Engine.IsRunning(this);
				enabledValue = value;
				if (was != Engine.IsRunning(this)) {
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		/// <summary>Calls the named method of this behaviour after time seconds.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { behaviour = this, method = methodName, due = Time.time + time, frame = Engine.frame });
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Pending { behaviour = this, routine = routine });
			return new Coroutine();
		}
	}

	public sealed class Coroutine
	{
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		Quaternion localRotationValue = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value.normalized; } }
		public Transform parent { get { return parentValue; } set { SetParent(value); } }
		public Transform root { get { return parentValue == null ? this : parentValue.root; } }

		public Vector3 position
		{
			get { return parentValue == null ? localPosition : parentValue.TransformPoint(localPosition); }
			set { localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value.normalized; }
		}

		public Vector3 lossyScale { get { return parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(lossyScale, point); }

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = Quaternion.Inverse(rotation) * (point - position);
			Vector3 s = lossyScale;
			return new Vector3(s.x != 0 ? p.x / s.x : 0, s.y != 0 ? p.y / s.y : 0, s.z != 0 ? p.z / s.z : 0);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		/// <summary>Moves along the object's own axes: turned by its rotation, not stretched by its scale.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Changes the parent, keeping the world position, rotation and scale.</summary>
		public void SetParent(Transform newParent)
		{
			if (newParent == parentValue) {
				return;
			}
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			if (parentValue != null) {
				parentValue.children.Remove(this);
			}
			parentValue = newParent;
			if (newParent != null) {
				newParent.children.Add(this);
			}
			position = worldPosition;
			rotation = worldRotation;
			Vector3 s = newParent == null ? Vector3.one : newParent.lossyScale;
			localScale = new Vector3(s.x != 0 ? worldScale.x / s.x : 0, s.y != 0 ? worldScale.y / s.y : 0, s.z != 0 ? worldScale.z / s.z : 0);
		}
	}
}
