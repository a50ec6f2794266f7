// Stand-in for Unity's UnityEngine, which can't be had here: a plain scene of objects with the members
// the game's scripts call, so that they run without the engine. Nothing is drawn; there is no physics
// and no frame clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		bool destroyed;

		// false for null or destroyed, as in Unity
		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		public static void Destroy (Object o) {
			// Unity's Destroy waits until the end of the current frame; this stub removes the
			// object at once.
			DestroyImmediate(o);
		}

		public static void DestroyImmediate (Object o) {
			if (!o)
				return;
			o.destroyed = true;
			if (o is Component)
				((Component) o).gameObject.components.Remove((Component) o);
			else
				((GameObject) o).LeaveScene();
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Copy((GameObject) original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent) {
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			foreach (Component component in original.components)
				if (!(component is Transform))
					copy.Add(component.Copy());
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		// the live, active scene objects and their components
		public static T[] FindObjectsOfType<T> () where T : Object {
			return GameObject.scene.Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal void LeaveScene () {
			scene.Remove(this);
			foreach (Transform child in transform.children)
				child.gameObject.LeaveScene();
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			return (T) GetComponent(typeof(T));
		}

		public Component GetComponent (Type type) {
			return components.Find(type.IsInstanceOfType);
		}

		public Component GetComponent (string type) {
			return components.Find(c => c.GetType().Name == type);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			Add(component);
			return component;
		}

		internal void Add (Component component) {
			component.gameObject = this;
			components.Add(component);
		}

		public static GameObject Find (string name) {
			return scene.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag) {
			// A tag that matches nothing gives null here, even if the tag is not defined; Unity
			// throws for a tag that is not defined.
			return scene.Find(g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindWithTag(tag);
		}

		// calls the method, public or private, on each component that has it
		public void SendMessage (string method) {
			// Unity's SendMessage logs an error by default when no component has the method; this
			// stub does nothing in that case. Here only methods without parameters are called.
			foreach (Component component in components.ToArray()) {
				MethodInfo m = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (m != null)
					m.Invoke(component, null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Component GetComponent (Type type) {
			return gameObject.GetComponent(type);
		}

		internal virtual Component Copy () {
			return (Component) MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// no frame clock: the routine runs to its end at once, each wait passing at once
		public void StartCoroutine (IEnumerator routine) {
			while (routine.MoveNext()) {
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}
	}

	public class Renderer : Component {
		public Material material = new Material();

		internal override Component Copy () {
			Renderer copy = (Renderer) base.Copy();
			copy.material = new Material(material);
			return copy;
		}
	}

	public class Material {
		Dictionary<string, Color32> colors = new Dictionary<string, Color32>();

		public Material () {
		}

		public Material (Material source) {
			colors = new Dictionary<string, Color32>(source.colors);
		}

		public void SetColor (string property, Color32 color) {
			colors[property] = color;
		}

		public Color32 GetColor (string property) {
			Color32 color;
			colors.TryGetValue(property, out color);
			return color;
		}
	}

	public class WheelCollider : Component {
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () {
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3(0f, 0f, 0f); }
		}

		public float magnitude {
			get { return (float) Math.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	// nothing rotates here
	public struct Quaternion {
		public static Quaternion identity {
			get { return new Quaternion(); }
		}
	}

	public class WaitForSeconds {
		public WaitForSeconds (float seconds) {
		}
	}

	public static class Time {
		/// <summary>
		/// This is a plain field that stays 0 unless something sets it, while Unity's Time.time is
		/// read-only and advances each frame.
		/// </summary>
		public static float time;
	}

	public static class Mathf {
		public static float Round (float f) {
			return (float) Math.Round(f);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	// saved to one plain file in the working directory, read back on first use
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (string[] pair in File.ReadAllLines(path).Select(line => line.Split('\t')))
							prefs[pair[0]] = pair[1];
				}
				return prefs;
			}
		}

		public static int GetInt (string key, int defaultValue) {
			string value;
			// Ints and strings share one store here, so a key set with SetString can make
			// int.Parse throw; Unity keeps the types apart and gives the default.
			return Prefs.TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Prefs[key] = value.ToString();
		}

		public static string GetString (string key) {
			return GetString(key, "");
		}

		public static string GetString (string key, string defaultValue) {
			string value;
			return Prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString (string key, string value) {
			Prefs[key] = value;
		}

		public static void Save () {
			File.WriteAllLines(path, Prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static void DeleteAll () {
			Prefs.Clear();
		}
	}

	public enum RuntimePlatform {
		LinuxPlayer,
		IPhonePlayer
	}

	public static class Application {
		public static int loadedLevel { get; private set; }

		public static RuntimePlatform platform {
			// This stub always gives LinuxPlayer, whatever the real platform is.
			get { return RuntimePlatform.LinuxPlayer; }
		}

		// the scene's objects are destroyed; the host builds the new level's objects
		public static void LoadLevel (int level) {
			loadedLevel = level;
			foreach (GameObject g in GameObject.scene.ToArray())
				Object.DestroyImmediate(g);
		}
	}

	public static class Resources {
		static Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();

		public static Object Load (string path) {
			GameObject asset;
			assets.TryGetValue(path, out asset);
			return asset;
		}

		// an asset is not a scene object
		public static void Add (string path, GameObject asset) {
			asset.LeaveScene();
			assets[path] = asset;
		}
	}
}
