// Stand-in for the Unity engine: scene objects, their components and transforms.
// There are no scene files: an object is made the first time a script asks for it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject
	{
		/// <summary>All objects of the loaded scene, children too; the host lists and clears them.</summary>
		public static readonly List<GameObject> sceneObjects = new List<GameObject>();

		public string name;
		public bool active = true;
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string aName) {
			name = aName;
			transform = (Transform)AddComponent(typeof(Transform));
			sceneObjects.Add(this);
		}

		public static void ClearScene() {
			sceneObjects.Clear();
		}

		public static GameObject Find(string aName) {
			return sceneObjects.Find(o => o.name == aName) ?? new GameObject(aName);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}
		public Component GetComponent(string aType) {
			return GetComponent(typeof(GameObject).Assembly.GetType("UnityEngine." + aType, true));
		}
		private Component GetComponent(Type aType) {
			return components.Find(aType.IsInstanceOfType) ?? AddComponent(aType);
		}
		private Component AddComponent(Type aType) {
			Component c = (Component)Activator.CreateInstance(aType);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SetActiveRecursively(bool aState) {
			active = aState;
			foreach (Transform child in transform.children) {
				child.gameObject.SetActiveRecursively(aState);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public Component GetComponent(string aType) {
			return gameObject.GetComponent(aType);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public readonly List<Transform> children = new List<Transform>();

		/// <summary>The child at a path such as "a/b", made the first time it is asked for.</summary>
		public Transform FindChild(string aPath) {
			Transform t = this;
			foreach (string part in aPath.Split('/')) {
				Transform next = t.children.Find(c => c.gameObject.name == part);
				if (next == null) {
					next = new GameObject(part).transform;
					t.children.Add(next);
				}
				t = next;
			}
			return t;
		}

		/// <summary>Turns to face the point; stays as it is when the point is where it stands.</summary>
		public void LookAt(Vector3 aPoint) {
			Vector3 d = new Vector3(aPoint.x - position.x, aPoint.y - position.y, aPoint.z - position.z);
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			if (flat == 0 && d.y == 0) return;
			rotation.eulerAngles = new Vector3(
				(float)(Math.Atan2(-d.y, flat) * 180 / Math.PI),
				(float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}
}
