// Stand-in for the Unity engine (UnityEngine), which cannot be had here: the members that src/ and
// example/ call, doing their work plainly in memory. Engine.RunFrame plays the engine's frame loop;
// there are no scene files, no renderer and no input device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// Unity's bool test: a missing object is false.
		public static implicit operator bool(Object obj){
			return !ReferenceEquals(obj, null);
		}

		// Scenes are never unloaded here, so every object already outlives a load.
		public static void DontDestroyOnLoad(Object target){
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>();
		private readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";

		// Every object carries a RectTransform, as the UI objects of the menu do.
		public GameObject(string name){
			this.name = name;
			transform = AddComponent<RectTransform>();
			all.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value){
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if(!wasActive && activeInHierarchy){
				Enable();
			}
		}

		// Awake (the first time) and OnEnable on each behaviour of this object and its active children.
		private void Enable(){
			foreach(MonoBehaviour behaviour in GetComponents<MonoBehaviour>()){
				behaviour.Enable();
			}
			foreach(Transform child in transform.children.ToArray()){
				if(child.gameObject.activeSelf){
					child.gameObject.Enable();
				}
			}
		}

		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if(behaviour != null && activeInHierarchy){
				behaviour.Enable();
			}
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag){
			return all.FirstOrDefault(obj => obj.tag == tag && obj.activeInHierarchy);
		}
	}

	public class Transform : Component {
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				if(parentTransform != null){
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if(value != null){
					value.children.Add(this);
				}
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index){
			return children[index];
		}

		public Transform FindChild(string childName){
			return children.FirstOrDefault(child => child.gameObject.name == childName);
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}

	public class MonoBehaviour : Component {
		private bool awoken;
		internal bool started;

		internal void Enable(){
			if(!awoken){
				awoken = true;
				Call("Awake");
			}
			Call("OnEnable");
		}

		internal void Call(string message){
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if(method != null){
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		// Runs the routine up to its first yield at once; the frames resume it from there.
		public Coroutine StartCoroutine(IEnumerator routine){
			Coroutine coroutine = new Coroutine(routine);
			Engine.coroutines.Add(coroutine);
			coroutine.Resume();
			return coroutine;
		}
	}

	// A running routine: yielding it waits until it ends.
	public class Coroutine {
		private readonly IEnumerator routine;
		private Coroutine waitingFor;
		private float resumeAt;
		internal bool done;

		internal Coroutine(IEnumerator routine){
			this.routine = routine;
		}

		internal void Resume(){
			if((waitingFor != null && !waitingFor.done) || Time.time < resumeAt){
				return;
			}
			done = !routine.MoveNext();
			waitingFor = done ? null : routine.Current as Coroutine;
			WaitForSeconds wait = done ? null : routine.Current as WaitForSeconds;
			resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	// The engine's part, for the example and the tests.
	public static class Engine {
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

		// One frame: Start once on each active behaviour that has not started, then the coroutines
		// that are due. Tells whether any coroutine is still running.
		public static bool RunFrame(){
			Time.time += Time.deltaTime;
			Coroutine[] running = coroutines.ToArray();
			foreach(GameObject obj in GameObject.all.ToArray()){
				foreach(MonoBehaviour behaviour in obj.GetComponents<MonoBehaviour>()){
					if(!behaviour.started && obj.activeInHierarchy){
						behaviour.started = true;
						behaviour.Call("Start");
					}
				}
			}
			foreach(Coroutine coroutine in running){
				coroutine.Resume();
			}
			coroutines.RemoveAll(coroutine => coroutine.done);
			return coroutines.Count > 0;
		}

		// Forgets every object, coroutine and saved pref, and sets the clock back: a new install.
		public static void Reset(){
			GameObject.all.Clear();
			coroutines.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = 0;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key){
			return values.ContainsKey(key);
		}

		public static int GetInt(string key){
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value){
			values[key] = value;
		}

		public static string GetString(string key){
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : string.Empty;
		}

		public static void SetString(string key, string value){
			values[key] = value;
		}

		public static void DeleteAll(){
			values.Clear();
		}
	}

	public static class Application {
		public static string loadedLevelName { get; private set; } = string.Empty;

		// No scene files exist here: the load is recorded and logged, and the objects stay as they are.
		public static void LoadLevel(string name){
			loadedLevelName = name;
			Debug.Log("Loaded level " + name);
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public static class Time {
		public static float deltaTime {
			get { return 0.02f; }
		}

		public static float time { get; internal set; }
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t){
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp(Color from, Color to, float t){
			return new Color(Mathf.Lerp(from.r, to.r, t), Mathf.Lerp(from.g, to.g, t), Mathf.Lerp(from.b, to.b, t), Mathf.Lerp(from.a, to.a, t));
		}
	}

	// A blank placeholder: the art is not in the project.
	public class Sprite : Object {
	}
}
