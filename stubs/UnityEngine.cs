// A plain stand-in for the Unity engine, so that the game's scripts build and run here. It holds the
// members that src/ calls, the few Unity names that show their result (GameObject.Find, GetComponent,
// Animation.IsPlaying, AudioSource.isPlaying), and Engine, the frame loop that Unity runs. It draws
// nothing and plays no sound: an AudioSource only records that it was told to play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The frame loop: each frame calls Update on every enabled MonoBehaviour of every live object, then
	/// runs the Invoke calls and coroutines whose time has come, then removes what Destroy was given.
	/// </summary>
	public static class Engine {
		public static float time;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Timer> timers = new List<Timer>();
		internal static List<Object> destroyed = new List<Object>();
		internal const BindingFlags anyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static void Frame (float deltaTime) {
			time += deltaTime;
			foreach (GameObject go in objects.ToArray()) {
				foreach (Component component in go.components.ToArray()) {
					MonoBehaviour script = component as MonoBehaviour;
					MethodInfo update = script != null && script.enabled ? script.GetType().GetMethod("Update", anyMethod) : null;
					if (update != null)
						update.Invoke(script, null);
				}
			}
			foreach (Timer timer in timers.ToArray()) {
				if (timer.at <= time)
					timer.Run();
			}
			// Destroy takes effect at the end of the frame; the object's coroutines and Invokes go with it.
			foreach (GameObject go in destroyed) {
				objects.Remove(go);
				timers.RemoveAll(timer => timer.owner != null && timer.owner.gameObject == go);
			}
			destroyed.Clear();
		}

		/// <summary>Empties the scene and starts the clock again, as a new run of the game would.</summary>
		public static void Clear () {
			time = 0;
			objects.Clear();
			timers.Clear();
			destroyed.Clear();
		}
	}

	/// <summary>A pending Invoke (method), a coroutine waiting on its WaitForSeconds (routine) or a delayed Destroy (target).</summary>
	internal class Timer {
		public MonoBehaviour owner;
		public float at;
		public MethodInfo method;
		public IEnumerator routine;
		public Object target;

		public void Run () {
			if (routine != null && routine.MoveNext()) {
				at = Engine.time + ((WaitForSeconds) routine.Current).seconds;
				return;
			}
			Engine.timers.Remove(this);
			if (method != null)
				method.Invoke(owner, null);
			if (target != null)
				Object.Destroy(target);
		}
	}

	public class Object {
		public static void Destroy (Object obj) {
			Engine.destroyed.Add(obj);
		}

		/// <summary>Destroys the object once t seconds have passed.</summary>
		public static void Destroy (Object obj, float t) {
			Engine.timers.Add(new Timer { at = Engine.time + t, target = obj });
		}
	}

	public class GameObject : Object {
		public string name;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T AddComponent<T> () where T : Component {
			return (T) AddComponent(typeof(T));
		}

		public Component AddComponent (Type componentType) {
			Component component = (Component) Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return (T) components.Find(component => component is T);
		}

		/// <summary>The live object of that name, or null.</summary>
		public static GameObject Find (string name) {
			return Engine.objects.Find(go => go.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Runs the routine to its first yield now, and on from each WaitForSeconds once that time has passed.</summary>
		public void StartCoroutine (IEnumerator routine) {
			Timer timer = new Timer { owner = this, routine = routine };
			Engine.timers.Add(timer);
			timer.Run();
		}

		public void Invoke (string methodName, float time) {
			Engine.timers.Add(new Timer { owner = this, at = Engine.time + time, method = GetType().GetMethod(methodName, Engine.anyMethod) });
		}

		public static void print (object message) {
			Console.WriteLine(message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public enum PlayMode { StopAll }

	public class Animation : Behaviour {
		List<string> playing = new List<string>();

		public void Play (string animation, PlayMode mode) {
			if (mode == PlayMode.StopAll)
				playing.Clear();
			playing.Add(animation);
		}

		public void Stop (string name) {
			playing.Remove(name);
		}

		public bool IsPlaying (string name) {
			return playing.Contains(name);
		}
	}

	public class AudioClip : Object {
		/// <summary>Seconds; set by whoever makes the clip, as Unity's import of the sound file would.</summary>
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public float minDistance = 1;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void PlayOneShot (AudioClip clip, float volumeScale) {
			isPlaying = true;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
