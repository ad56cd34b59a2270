// Stand-in for the Unity engine: only the members that the game's scripts call, and a frame loop
// (Engine.RunFrame) so that they run under dotnet. It draws nothing: positions add up without
// rotation or scale, and SetNativeSize has no size to set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		// Destroying a GameObject destroys its children and components; a destroyed object
		// compares equal to null, as in Unity.
		public static void Destroy(Object obj)
		{
			// Unity's Destroy takes effect after the current frame's updates, but here the object
			// and its children count as null as soon as the call returns.
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
				{
					Destroy(child.gameObject);
				}
				foreach (Component component in go.components.ToArray())
				{
					Destroy(component);
				}
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				if (component is MonoBehaviour behaviour)
				{
					Engine.Remove(behaviour);
				}
			}
			obj.destroyed = true;
		}

		static bool IsNull(Object obj)
		{
			return (object)obj == null || obj.destroyed;
		}
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
		public override bool Equals(object other)
		{
			return other is Object obj && this == obj;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			// Unity would call OnEnable or OnDisable here; this stub only flips the flag.
			active = value;
		}
		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}
		// A MonoBehaviour gets its Awake at once.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			// Unity runs Awake only once the GameObject is active, but here it runs even when the
			// object is inactive.
			if (component is MonoBehaviour behaviour)
			{
				Engine.Add(behaviour);
			}
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent { get { return parentTransform; } }
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		// Keeps the world position, as Unity's SetParent does by default.
		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
			}
			position = world;
		}
		public void SetSiblingIndex(int index)
		{
			parentTransform.children.Remove(this);
			parentTransform.children.Insert(Math.Min(index, parentTransform.children.Count), this);
		}
		// Takes a path such as "UI/Title", and finds inactive children too.
		public Transform FindChild(string path)
		{
			Transform found = this;
			foreach (string childName in path.Split('/'))
			{
				found = found.children.Find(child => child.gameObject.name == childName);
				if (found == null)
				{
					return null;
				}
			}
			return found;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	// The player loop: Start before a behaviour's first Update, then Update and LateUpdate once a
	// frame for the behaviours on active objects.
	public static class Engine
	{
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		internal static void Add(MonoBehaviour behaviour)
		{
			behaviours.Add(behaviour);
			Call(behaviour, "Awake");
		}
		internal static void Remove(MonoBehaviour behaviour)
		{
			if (behaviours.Remove(behaviour))
			{
				Call(behaviour, "OnDestroy");
			}
		}
		static void Call(MonoBehaviour behaviour, string method)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
			{
				info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
		public static void RunFrame()
		{
			List<MonoBehaviour> running = behaviours.FindAll(behaviour => behaviour.gameObject.activeInHierarchy);
			foreach (MonoBehaviour behaviour in running)
			{
				if (behaviour != null && !behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (string method in new string[] { "Update", "LateUpdate" })
			{
				foreach (MonoBehaviour behaviour in running)
				{
					if (behaviour != null)
					{
						Call(behaviour, method);
					}
				}
			}
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y) : this(x, y, 0f)
		{
		}
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
		public static bool operator ==(Vector3 a, Vector3 b)
		{
			// Unity treats vectors closer than about 1e-5 as equal; this comparison is exact.
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}
		public static bool operator !=(Vector3 a, Vector3 b)
		{
			return !(a == b);
		}
		public override bool Equals(object other)
		{
			return other is Vector3 v && this == v;
		}
		public override int GetHashCode()
		{
			return HashCode.Combine(x, y, z);
		}
		public override string ToString()
		{
			// Unity's Vector3 also prints z, with rounded components; this prints only x and y,
			// unrounded.
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}
		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color operator +(Color x, Color y)
		{
			return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
		}
		public static Color operator -(Color x, Color y)
		{
			return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
		}
		public static Color operator *(Color x, float d)
		{
			return new Color(x.r * d, x.g * d, x.b * d, x.a * d);
		}
		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter }

	public class Camera : Component
	{
	}

	public class Canvas : Component
	{
		public Camera worldCamera;
	}

	public class Sprite : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	// Prints what it plays instead of playing it.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;

		public void Play()
		{
			Console.WriteLine("[sound] play " + clip.name + (loop ? " (loop)" : ""));
		}
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("[sound] play " + (clip == null ? "nothing: no clip" : clip.name));
		}
		public void Stop()
		{
			if (clip != null)
			{
				Console.WriteLine("[sound] stop " + clip.name);
			}
		}
	}

	public static class Time
	{
		/// <summary>
		/// Unity gives the real time of the last frame; this is fixed at 1/60, so every frame
		/// advances tweens and timers by the same amount.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public static class Debug
	{
		public static void LogError(object message)
		{
			Console.WriteLine("[error] " + message);
		}
	}

	// Loads the file that stands at the path under the Resources folder beside the program, or
	// under the folder that RESOURCES_FOLDER names; null when there is none.
	public static class Resources
	{
		public static string folder = Environment.GetEnvironmentVariable("RESOURCES_FOLDER") ?? Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : Object, new()
		{
			string extension = typeof(T) == typeof(Sprite) ? ".png" : typeof(T) == typeof(AudioClip) ? ".wav" : ".txt";
			string file = Path.Combine(folder, path + extension);
			if (!File.Exists(file))
			{
				return null;
			}
			T asset = new T();
			asset.name = Path.GetFileName(path);
			if (asset is TextAsset textAsset)
			{
				textAsset.text = File.ReadAllText(file);
			}
			return asset;
		}
		// Assets are plain objects here, which the garbage collector frees.
		public static void UnloadUnusedAssets()
		{
		}
	}
}

// A using of this namespace needs it to hold a type; the story calls nothing in it.
namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
	}
}
