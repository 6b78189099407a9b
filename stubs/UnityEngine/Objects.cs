// Stand-in for the Unity engine (4.x API), not a rebuilt engine: only the object, component and
// transform members that the game's scripts and the host program call, each doing what Unity does
// for that call. The host program (example/) plays the engine's part and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		/// <summary>Every object of the loaded scene; the host clears it on a load and Physics searches it.</summary>
		public static List<GameObject> scene = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.components.FirstOrDefault(type.IsInstanceOfType); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		/// <summary>Calls the script's method of that name, private ones included; the scripts only ask for no delay.</summary>
		public void Invoke(string methodName, float time)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (method != null) method.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		Vector3 worldPosition, angles;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		/// <summary>Setting it carries the children along by the same offset.</summary>
		public Vector3 position
		{
			get { return worldPosition; }
			set
			{
				Vector3 offset = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) child.position += offset;
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { parentTransform = value; value.children.Add(this); }
		}

		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Mathf.Repeat(value.x, 360f), Mathf.Repeat(value.y, 360f), Mathf.Repeat(value.z, 360f)); }
		}

		public Quaternion rotation { get { return Quaternion.Euler(angles.x, angles.y, angles.z); } }

		public Vector3 localPosition
		{
			get { return parent == null ? position : Quaternion.Inverse(parent.rotation) * (position - parent.position); }
		}

		public Quaternion localRotation
		{
			get { return parent == null ? rotation : Quaternion.Inverse(parent.rotation) * rotation; }
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }
		public Transform FindChild(string childName) { return children.FirstOrDefault(child => child.gameObject.name == childName); }
	}
}
