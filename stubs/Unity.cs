// Stand-in for the Unity engine: the objects, components and assets that the plug-in and its host
// use, held in memory. Nothing is drawn; Awake, OnEnable and OnDestroy are sent by reflection where
// Unity would send them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		private bool destroyed;

		public virtual string name { get; set; }

		// As in Unity, a destroyed object equals null and is false.
		public static bool operator ==(Object a, Object b) {
			bool aIsNull = !a;
			bool bIsNull = !b;
			if (aIsNull || bIsNull) return aIsNull && bIsNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object obj) {
			return !(obj is null) && !obj.destroyed;
		}

		public override bool Equals(object other) {
			return base.Equals(other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public static T Instantiate<T>(T original) where T : Object {
			return Instantiate(original, null);
		}

		/// <summary>
		/// Clones a whole hierarchy. Arrays are copied, references to objects inside the
		/// original point at their clones, and behaviours that end up active get Awake and OnEnable.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent) where T : Object {
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be cloned in this stub; any other original fails this cast,
			// while Unity also clones a component (together with its GameObject) or an asset.
			GameObject source = (GameObject)(Object)original;
			GameObject copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach (Object clone in map.Values) {
				if (clone is Component && !(clone is Transform)) Remap(clone, clone.GetType(), map);
				if (clone is MonoBehaviour behaviour) behaviour.awoken = false;
			}
			copy.transform.SetParent(parent);
			copy.Wake();
			return (T)(Object)copy;
		}

		private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map) {
			var copy = new GameObject(source.name);
			copy.active = source.activeSelf;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.components) {
				if (component is Transform) continue;
				// MemberwiseClone copies every field, serialized or not, and lists and other
				// references stay shared unless Remap maps them; Unity copies only serialized
				// fields and gives each clone its own copies of them.
				var clone = (Component)component.MemberwiseClone();
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in source.transform) {
				CloneTree(child.gameObject, map).transform.SetParent(copy.transform);
			}
			return copy;
		}

		private static void Remap(object target, Type type, Dictionary<Object, Object> map) {
			for (; type != typeof(Object) && type != typeof(ValueType); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					field.SetValue(target, Copy(field.GetValue(target), map));
				}
			}
		}

		private static object Copy(object value, Dictionary<Object, Object> map) {
			if (value is Object reference) return map.TryGetValue(reference, out Object clone) ? clone : reference;
			if (value is Array array) {
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Copy(copy.GetValue(i), map), i);
				return copy;
			}
			if (value != null && value.GetType().IsValueType && !value.GetType().IsPrimitive && !value.GetType().IsEnum) {
				Remap(value, value.GetType(), map);
			}
			return value;
		}

		/// <summary>
		/// Destroys at once rather than at the end of the frame; awoken behaviours get OnDestroy.
		/// </summary>
		public static void Destroy(Object obj) {
			if (!obj) return;
			if (obj is GameObject gameObject) gameObject.transform.SetParent(null);
			if (obj is Component component) component.gameObject.components.Remove(component);
			obj.Demolish();
		}

		internal virtual void Demolish() {
			this.destroyed = true;
		}
	}

	public sealed class GameObject : Object {
		// Prefabs are kept under this inactive holder, so that they never wake; their clones do.
		internal static readonly Transform prefabs = NewHolder();

		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name) {
			this.name = name;
			this.transform = new Transform { gameObject = this };
			this.components.Add(this.transform);
		}

		public Transform transform { get; }

		public bool activeSelf => this.active;

		public bool activeInHierarchy => this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);

		private static Transform NewHolder() {
			var holder = new GameObject("Prefabs");
			holder.active = false;
			return holder.transform;
		}

		public void SetActive(bool value) {
			bool wasActive = this.activeInHierarchy;
			this.active = value;
			// Deactivating sends nothing here, while Unity sends OnDisable to each enabled
			// behaviour that leaves the active hierarchy.
			if (!wasActive) this.Wake();
		}

		public T AddComponent<T>() where T : Component {
			return (T)this.AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type) {
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			this.components.Add(component);
			if (this.activeInHierarchy && component is MonoBehaviour behaviour) behaviour.Wake();
			return component;
		}

		public T GetComponent<T>() {
			return this.components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return this.components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>() {
			// Inactive objects are searched too, while Unity's GetComponentInChildren() skips
			// inactive GameObjects unless includeInactive is true.
			T found = this.GetComponent<T>();
			foreach (Transform child in this.transform) {
				if (found != null) break;
				found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		internal void Wake() {
			if (!this.activeInHierarchy) return;
			foreach (MonoBehaviour behaviour in this.GetComponents<MonoBehaviour>()) behaviour.Wake();
			foreach (Transform child in this.transform) child.gameObject.Wake();
		}

		internal override void Demolish() {
			foreach (Component component in this.components) component.Demolish();
			foreach (Transform child in this.transform) child.gameObject.Demolish();
			base.Demolish();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform => this.gameObject.transform;

		public override string name {
			get => this.gameObject.name;
			set => this.gameObject.name = value;
		}

		public T GetComponent<T>() {
			return this.gameObject.GetComponent<T>();
		}
	}

	public sealed class Transform : Component, IEnumerable {
		private readonly List<Transform> children = new List<Transform>();

		public Vector3 position;

		public Quaternion rotation = Quaternion.identity;

		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent { get; private set; }

		public void SetParent(Transform newParent) {
			this.parent?.children.Remove(this);
			this.parent = newParent;
			newParent?.children.Add(this);
		}

		/// <summary>
		/// Finds a descendant by a path of names separated by '/'.
		/// </summary>
		public Transform Find(string path) {
			Transform found = this;
			foreach (string part in path.Split('/')) {
				found = found?.children.FirstOrDefault(child => child.name == part);
			}
			return found;
		}

		public IEnumerator GetEnumerator() {
			return this.children.ToArray().GetEnumerator();
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken;

		internal void Wake() {
			if (!this.awoken) {
				this.awoken = true;
				this.Send("Awake");
			}
			this.Send("OnEnable");
		}

		internal override void Demolish() {
			// Only OnDestroy is sent here; Unity first sends OnDisable to a behaviour that is
			// enabled.
			if (this.awoken) this.Send("OnDestroy");
			base.Demolish();
		}

		private void Send(string message) {
			for (Type type = this.GetType(); type != typeof(MonoBehaviour); type = type.BaseType) {
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null) {
					method.Invoke(this, null);
					return;
				}
			}
		}
	}

	public class ScriptableObject : Object {
		public static T CreateInstance<T>() where T : ScriptableObject {
			// No Awake or OnEnable reaches the new instance here, while Unity's CreateInstance
			// calls both.
			return (T)Activator.CreateInstance(typeof(T));
		}
	}

	public class Texture : Object {
	}

	public class Sprite : Object {
		public Texture texture { get; } = new Texture();
	}

	public class Material : Object {
	}

	public class Renderer : Component {
		public Material material;
	}

	public static class Resources {
		/// <summary>
		/// Loads by path, case-insensitive; a path that starts with '@' goes to the providers added
		/// through ResourcesAPI. An unknown path gives null.
		/// </summary>
		public static T Load<T>(string path) where T : Object {
			Object asset = path.StartsWith("@") ? R2API.ResourcesAPI.Load(path, typeof(T)) : RoR2.StockAssets.Find(path);
			return asset as T;
		}
	}

	/// <summary>
	/// Reads a text bundle, one asset a line: its name and type, and for a prefab its children as
	/// path[:Component] (a bare :Component is on the prefab itself; a leading '-' starts a child
	/// inactive). Each asset is blank; a renderer gets a blank material named after its object.
	/// </summary>
	public class AssetBundle : Object {
		private readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static AssetBundle LoadFromStream(Stream stream) {
			var bundle = new AssetBundle();
			using (var reader = new StreamReader(stream)) {
				string line;
				while ((line = reader.ReadLine()) != null) {
					string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					if (words.Length < 2 || words[0].StartsWith("#")) continue;
					bundle.assets[words[0]] = words[1] == "GameObject" ? NewPrefab(words) : NewAsset(words[0], FindType(words[1]));
				}
			}
			return bundle;
		}

		private static Object NewAsset(string name, Type type) {
			var asset = (Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}

		private static GameObject NewPrefab(string[] words) {
			var prefab = new GameObject(words[0]);
			prefab.transform.SetParent(GameObject.prefabs);
			foreach (string word in words.Skip(2)) {
				string[] parts = word.TrimStart('-').Split(':');
				Transform target = prefab.transform;
				foreach (string part in parts[0].Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)) {
					Transform child = target.Find(part);
					if (child == null) {
						child = new GameObject(part).transform;
						child.SetParent(target);
					}
					target = child;
				}
				target.gameObject.active = !word.StartsWith("-");
				if (parts.Length > 1 && target.gameObject.AddComponent(FindType(parts[1])) is Renderer renderer) {
					renderer.material = (Material)NewAsset(target.name, typeof(Material));
				}
			}
			return prefab;
		}

		private static Type FindType(string name) {
			return typeof(Object).Assembly.GetTypes().First(type => type.Name == name);
		}

		public T LoadAsset<T>(string name) where T : Object {
			return this.LoadAsset(name, typeof(T)) as T;
		}

		internal Object LoadAsset(string name, Type type) {
			return this.assets.TryGetValue(name, out Object asset) && type.IsInstanceOfType(asset) ? asset : null;
		}
	}
}

namespace UnityEngine.Networking {
	public static class NetworkServer {
		// A local game is its own server.
		public static bool active => true;
	}

	public class NetworkIdentity : MonoBehaviour {
	}
}
