// Stand-in for the Unity engine (not Unity's code): objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName = "";

		public string name {
			get { return this is Component ? ((Component)this).gameObject.name : objectName; }
			set { if (this is Component) ((Component)this).gameObject.name = value; else objectName = value; }
		}

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public override bool Equals (object other) { return other is Object ? this == (Object)other : other == null && destroyed; }

		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this); }

		public override string ToString () { return name; }

		public static Object Instantiate (Object original) { return Engine.Clone (original, null); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone (original, new Pose { position = position, rotation = rotation });
		}

		public static void Destroy (Object obj) { Destroy (obj, 0f); }

		public static void Destroy (Object obj, float t)
		{
			if (obj)
				Engine.destroyQueue.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
		}
	}

	struct Pose
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component> ();
		[NonSerialized] internal bool activeSelfFlag = true;
		[NonSerialized] internal bool inScene;
		public string tag = "Untagged";
		[NonSerialized] public readonly Transform transform;

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			inScene = true;
			Engine.objects.Add (this);
		}

		internal void Attach (Component c)
		{
			c.owner = this;
			components.Add (c);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy {
			get { return !destroyed && activeSelfFlag && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (activeSelfFlag == value)
				return;
			// No OnEnable or OnDisable is sent on a change here; Unity sends them to the enabled
			// scripts.
			activeSelfFlag = value;
			if (value && inScene)
				Engine.AwakeTree (this);
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type, true);
			Attach (c);
			if (inScene && activeInHierarchy)
				Engine.AwakeTree (this);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType (c))
					return c;
			return null;
		}

		public T GetComponent<T> () { return (T)(object)GetComponent (typeof(T)); }

		public Animation animation { get { return GetComponent<Animation> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public static GameObject Find (string name)
		{
			// Compares the whole name, so a '/' path only matches an object with that exact name;
			// Unity walks such a path through the hierarchy.
			return Engine.FindActive (g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.FindActive (g => g.tag == tag);
		}

		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public Animation animation { get { return owner.animation; } }
		public AudioSource audio { get { return owner.audio; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Collider collider { get { return owner.collider; } }

		public Component GetComponent (Type type) { return owner.GetComponent (type); }

		public T GetComponent<T> () { return owner.GetComponent<T> (); }

		/// <summary>Called on a clone after its serialized fields are copied.</summary>
		internal virtual void CopyFrom (Component source) { }
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;

		/// <summary>
		/// Setting this sends no OnEnable or OnDisable here, unlike Unity.
		/// </summary>
		public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }
	}

	public class Transform : Component
	{
		Vector3 localPositionValue;
		Quaternion localRotationValue = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value; } }

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			// Parent scale is ignored here; Unity's world position also applies the parents'
			// localScale.
			get { return parentTransform == null ? localPositionValue : parentTransform.position + parentTransform.rotation * localPositionValue; }
			set { localPositionValue = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotationValue : parentTransform.rotation * localRotationValue; }
			set {
				Quaternion q = value.Normalized ();
				localRotationValue = parentTransform == null ? q : Quaternion.Inverse (parentTransform.rotation) * q;
			}
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt (Transform target) { LookAt (target.position); }

		public void LookAt (Vector3 point)
		{
			Vector3 direction = point - position;
			if (direction.sqrMagnitude > 1e-10f)
				rotation = Quaternion.LookRotation (direction);
		}

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }

		public Vector3 TransformDirection (float x, float y, float z) { return TransformDirection (new Vector3 (x, y, z)); }

		public void Rotate (float x, float y, float z) { localRotationValue = localRotationValue * Quaternion.Euler (x, y, z); }

		/// <summary>
		/// Searches only direct children by exact name; Unity's Transform.Find also takes a '/'
		/// path to a deeper child.
		/// </summary>
		public Transform Find (string childName)
		{
			foreach (Transform child in children)
				if (!child.destroyed && child.gameObject.name == childName)
					return child;
			return null;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			string method = routine.GetType ().Name;
			int end = method.IndexOf ('>');
			return Engine.StartRoutine (this, routine, end > 1 ? method.Substring (1, end - 1) : method);
		}

		public Coroutine StartCoroutine (string methodName)
		{
			MethodInfo method = Engine.FindMethod (GetType (), methodName);
			return Engine.StartRoutine (this, (IEnumerator)method.Invoke (this, null), methodName);
		}

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.Invocation { owner = this, method = methodName, time = Time.time + time });
		}

		public static void print (object message) { Debug.Log (message); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public float progress;
		public bool isDone;
		internal int sceneIndex;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
