// Stands in for the Unity engine, which can't run here: what src/ calls, plus input and Engine.Frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 operator *(Vector2 v, float f) { return new Vector2(v.x * f, v.y * f); }
	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
	public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
}

// The world is flat: z is left out.
public struct Vector3 {
	public float x, y;
	public Vector3(float x, float y) { this.x = x; this.y = y; }
	internal float this[int i] { get { return i == 0 ? x : y; } }
	public Vector3 normalized { get { return (Vector2)this * (1 / Distance(this, new Vector3())); } }
	public static float Distance(Vector3 a, Vector3 b) { return float.Hypot(a.x - b.x, a.y - b.y); }
}

public record struct Ray(Vector3 origin, Vector3 direction);

public struct RaycastHit {
	public Vector3 point;
}

public struct LayerMask {
	public int value;
	public static implicit operator int(LayerMask mask) { return mask.value; }
}

public static class Mathf {
	public static float Sign(float f) { return f >= 0 ? 1 : -1; }
	public static float Abs(float f) { return Math.Abs(f); }
	public static float Sqrt(float f) { return MathF.Sqrt(f); }
}

public static class Random {
	public static int Range(int min, int max) { return System.Random.Shared.Next(min, max); }
}

public static class Time {
	/// <summary>
	/// Fixed at one sixtieth of a second in this stub, whereas in Unity it is the measured length
	/// of the last frame.
	/// </summary>
	public static float deltaTime = 1 / 60f;
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
	public static void DrawRay(Vector3 start, Vector3 direction) { }
}

public enum KeyCode { Escape }

public static class Input {
	public static int touchCount;
	public static string button;
	public static KeyCode? keyDown;
	public static bool GetButton(string name) { return name == button; }
	public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
}

public static class Application {
	public static bool quit;
	public static void Quit() { quit = true; }
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute {
	/// <summary>
	/// The type is ignored: unlike Unity, adding a component with this attribute adds no other
	/// component.
	/// </summary>
	public RequireComponent(Type type) { }
}

public class HideInInspector : Attribute {
}

public class GameObject {
	public static List<GameObject> all = new();
	public string tag;
	public int layer;
	public Transform transform = new();
	internal List<Component> components = new();
	public GameObject() { all.Add(this); }
	/// <summary>
	/// An undefined tag gives null in this stub, unlike Unity, which throws.
	/// </summary>
	public static GameObject FindWithTag(string tag) { return all.Find(o => o.tag == tag); }
	public T AddComponent<T>() where T : Component, new() {
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}
	public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
}

public class Component {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
}

public class MonoBehaviour : Component {
	internal bool started;
}

public class Transform {
	public Vector3 position;
	public void Translate(Vector3 move) { position = new Vector3(position.x + move.x, position.y + move.y); }
}

public class BoxCollider : Component {
	public Vector3 size = new(1, 1), center;
}

public class Animator : Component {
	public Dictionary<string, bool> bools = new();
	public void SetBool(string name, bool value) { bools[name] = value; }
}

// No sound device: the source holds the clip that plays.
public class AudioSource : Component {
	public AudioClip clip;
	/// <summary>
	/// Stores the clip in clip, unlike Unity, whose PlayOneShot leaves that property unchanged.
	/// </summary>
	public void PlayOneShot(AudioClip clip) { this.clip = clip; }
	public void Stop() { clip = null; }
}

public class AudioClip {
	public string name;
	public override string ToString() { return name; }
}

public static class Physics {
	public static bool Raycast(Ray ray, float distance, int layerMask) { return Raycast(ray, out _, distance, layerMask); }

	// The nearest box on a layer in the mask that the ray enters within the distance.
	public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) {
		hit = default;
		bool found = false;
		foreach (GameObject o in GameObject.all) {
			BoxCollider box = o.GetComponent<BoxCollider>();
			if (box == null || (layerMask >> o.layer & 1) == 0)
				continue;
			float enter = float.NegativeInfinity, exit = distance;
			for (int i = 0; i < 2; i++) {
				float low = o.transform.position[i] + box.center[i] - box.size[i] / 2 - ray.origin[i];
				float high = (low + box.size[i]) / ray.direction[i];
				low /= ray.direction[i];
				enter = Math.Max(enter, Math.Min(low, high));
				exit = Math.Min(exit, Math.Max(low, high));
			}
			if (enter >= 0 && enter <= exit) {
				found = true;
				distance = enter;
				hit.point = new Vector3(ray.origin.x + ray.direction.x * enter, ray.origin.y + ray.direction.y * enter);
			}
		}
		return found;
	}
}

public static class Engine {
	public static void Frame() {
		List<MonoBehaviour> behaviours = GameObject.all.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		foreach (string name in new[] { "Start", "Update", "OnGUI" })
			foreach (MonoBehaviour b in behaviours)
				if (name != "Start" || !b.started) {
					b.started = true;
					// Only non-public methods are found, and OnGUI runs once per frame, whereas
					// Unity also calls public ones and may call OnGUI several times a frame.
					b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, null);
				}
	}
}
