// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour): only the members the game's scripts call, plus what the host in example/ needs.
// Every new GameObject belongs to the current scene of SceneManager, which runs its scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Object {
		public string name;

		public static void Destroy(GameObject obj) {
			DestroyImmediate(obj);
		}

		/// <summary>
		/// Removes the object and its children from the scene and from their parent.
		/// </summary>
		public static void DestroyImmediate(GameObject obj) {
			foreach (Transform child in obj.transform.selfAndDescendants().ToList()) {
				child.gameObject.destroyed = true;
				SceneManager.objects.Remove(child.gameObject);
			}
			obj.transform.parent = null;
		}

		public static void DontDestroyOnLoad(GameObject target) {
			target.keepOnLoad = true;
		}
	}

	public class GameObject : Object {
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad, destroyed;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool keptOnLoad {
			get { return keepOnLoad || (transform.parent != null && transform.parent.gameObject.keptOnLoad); }
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		/// <summary>
		/// Calls the named method, public or not, on each script of this object that has it.
		/// </summary>
		public void SendMessage(string methodName) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) {
				invoke(script, methodName);
			}
		}

		internal static void invoke(MonoBehaviour script, string methodName) {
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>
		/// The first active object of the scene with this name.
		/// </summary>
		public static GameObject Find(string name) {
			return SceneManager.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// The components of type T on this object and its active descendants.
		/// </summary>
		public T[] GetComponentsInChildren<T>() {
			return transform.selfAndDescendants().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	/// <summary>
	/// Position is the sum of the local positions up the parent chain; rotation is kept as Euler
	/// angles in degrees.
	/// </summary>
	public class Transform : Component {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		/// <summary>
		/// Finds a descendant by a path of names such as "Mask/cover1"; null when absent.
		/// </summary>
		public Transform Find(string path) {
			Transform found = this;
			foreach (string name in path.Split('/')) {
				found = found?.children.FirstOrDefault(c => c.gameObject.name == name);
			}
			return found;
		}

		public Transform FindChild(string name) {
			return Find(name);
		}

		internal IEnumerable<Transform> selfAndDescendants() {
			yield return this;
			foreach (Transform child in children) {
				foreach (Transform descendant in child.selfAndDescendants()) {
					yield return descendant;
				}
			}
		}
	}
}
