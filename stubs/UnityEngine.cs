// Stand-in for the Unity engine, the host that runs the game's scripts (not rebuilt): only the types
// and members the scripts call, and a frame loop (Engine) that the example drives as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI {
}

namespace UnityEngine {

	public class Object {
		public string name;

		// The engine's rule: an object in an `if` reads as true when it is set.
		public static implicit operator bool(Object o){
			return (object)o != null;
		}
	}

	public class GameObject : Object {
		public GameObject parent;
		public bool activeSelf = true;

		public GameObject(string name, GameObject parent = null){
			this.name = name;
			this.parent = parent;
		}

		public bool activeInHierarchy {
			get { return activeSelf && (parent == null || parent.activeInHierarchy); }
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			component.name = name;
			component.gameObject = this;
			Engine.components.Add(component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		public static void print(object message){
			Console.WriteLine(message);
		}

		public void Invoke(string methodName, float time){
			InvokeRepeating(methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate){
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time, repeatRate = repeatRate });
		}

		public void CancelInvoke(string methodName){
			Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}

		// Runs the routine to its first yield now; the frame loop resumes it once a frame.
		public void StartCoroutine(IEnumerator routine){
			if (routine.MoveNext()) {
				Engine.coroutines.Add(routine);
			}
		}
	}

	/// <summary>
	/// The frame loop of the scene that is loaded: what the host does each frame.
	/// </summary>
	public static class Engine {
		public class Invocation {
			public MonoBehaviour target;
			public string method;
			public float due;
			public float repeatRate;
		}

		public static List<Component> components = new List<Component>();
		public static List<Invocation> invokes = new List<Invocation>();
		public static List<IEnumerator> coroutines = new List<IEnumerator>();
		static List<MonoBehaviour> started = new List<MonoBehaviour>();

		public static void Frame(float seconds){
			Time.realtimeSinceStartup += seconds;
			Time.time += seconds * Time.timeScale;

			foreach (Invocation invocation in invokes.ToList()) {
				if (invokes.Contains(invocation) && invocation.due <= Time.time) {
					if (invocation.repeatRate > 0f) {
						invocation.due += invocation.repeatRate;
					} else {
						invokes.Remove(invocation);
					}
					Call(invocation.target, invocation.method);
				}
			}

			List<MonoBehaviour> fresh = components.OfType<MonoBehaviour>().Except(started).ToList();
			started.AddRange(fresh);
			fresh.ForEach(b => Call(b, "Awake"));
			fresh.ForEach(b => Call(b, "Start"));

			foreach (MonoBehaviour behaviour in started.Where(b => b.enabled).ToList()) {
				Call(behaviour, "Update");
			}

			foreach (IEnumerator routine in coroutines.ToList()) {
				if (!routine.MoveNext()) {
					coroutines.Remove(routine);
				}
			}

			Input.mouseButtonDown = Input.mouseButtonUp = false;
			Input.buttonDown = null;
			Input.keyDown = KeyCode.None;
		}

		// Ends the old scene's behaviours, invokes and coroutines before the next one is built.
		public static void Clear(){
			components.Clear();
			invokes.Clear();
			coroutines.Clear();
			started.Clear();
		}

		static void Call(MonoBehaviour behaviour, string method){
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) {
				info.Invoke(behaviour, null);
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point){
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public class Camera : Behaviour {
		public Ray ScreenPointToRay(Vector3 position){
			return new Ray { origin = position };
		}
	}

	// A collider is hit where its rectangle on the screen is.
	public class Collider : Component {
		public Rect screenRect;
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo){
			hitInfo = new RaycastHit { collider = Engine.components.OfType<Collider>().FirstOrDefault(c => c.gameObject.activeInHierarchy && c.screenRect.Contains(ray.origin)) };
			return hitInfo.collider != null;
		}
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public enum KeyCode { None, Escape }

	// What is down in the current frame; the example sets it, and the frame loop clears it.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseButtonDown, mouseButtonUp;
		public static string buttonDown;
		public static KeyCode keyDown;

		public static bool GetMouseButtonDown(int button){
			return button == 0 && mouseButtonDown;
		}

		public static bool GetMouseButtonUp(int button){
			return button == 0 && mouseButtonUp;
		}

		public static bool GetButtonDown(string buttonName){
			return buttonName == buttonDown;
		}

		public static bool GetKeyDown(KeyCode key){
			return key == keyDown;
		}
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float time;
		public static float realtimeSinceStartup;
	}

	public static class Screen {
		public static bool lockCursor;
	}

	public static class Mathf {
		public static float Floor(float f){
			return (float)Math.Floor(f);
		}
	}

	public static class Application {
		// Loaded by the host after the frame.
		public static string levelToLoad;

		public static void LoadLevel(string name){
			levelToLoad = name;
		}

		public static void OpenURL(string url){
			Console.WriteLine("opened: " + url);
		}
	}

	// Kept between runs in a file in the working directory.
	public static class PlayerPrefs {
		const string Path = "PlayerPrefs.txt";
		static Dictionary<string, int> ints;

		static Dictionary<string, int> Ints {
			get {
				if (ints == null) {
					ints = new Dictionary<string, int>();
					if (File.Exists(Path)) {
						foreach (string line in File.ReadAllLines(Path)) {
							string[] pair = line.Split('=');
							ints[pair[0]] = int.Parse(pair[1]);
						}
					}
				}
				return ints;
			}
		}

		public static int GetInt(string key){
			int value;
			Ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value){
			Ints[key] = value;
		}

		public static void Save(){
			File.WriteAllLines(Path, Ints.Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}
