// A stand-in for the Unity engine (not Unity's code): resources, saved prefs, scenes and the engine's loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StbImageSharp;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// A screen point is the world point here.
	public class Camera
	{
		public static Camera main = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public static class Input
	{
		/// <summary>
		/// Unity's mousePosition is read-only and follows the real mouse; here it is a plain field
		/// that the host sets before each mouse message.
		/// </summary>
		public static Vector3 mousePosition;
	}

	// PNG files under Assets/Resources beside the program, or under UNITY_RESOURCES; the host's prefabs.
	public static class Resources
	{
		static string folder { get { return Environment.GetEnvironmentVariable("UNITY_RESOURCES") ?? Path.Combine(AppContext.BaseDirectory, "Assets", "Resources"); } }

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			if(Player.assets.TryGetValue(path, out asset))
				return asset;
			string file = Path.Combine(folder, path + ".png");
			return File.Exists(file) ? Read(file, systemTypeInstance) : null;
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string directory = Path.Combine(folder, path);
			if(!Directory.Exists(directory))
				return new Object[0];
			return Directory.GetFiles(directory, "*.png").OrderBy(f => f, StringComparer.Ordinal).Select(f => Read(f, systemTypeInstance)).ToArray();
		}

		static Object Read(string file, Type type)
		{
			ImageResult image = ImageResult.FromMemory(File.ReadAllBytes(file), ColorComponents.RedGreenBlueAlpha);
			int w = image.Width, h = image.Height;
			Color[] colors = new Color[w * h];
			byte[] d = image.Data;
			for(int k = 0; k < colors.Length; k++)
				colors[(h - 1 - k / w) * w + k % w] = new Color(d[4 * k] / 255f, d[4 * k + 1] / 255f, d[4 * k + 2] / 255f, d[4 * k + 3] / 255f);
			Texture2D texture = new Texture2D(w, h);
			texture.name = Path.GetFileNameWithoutExtension(file);
			texture.SetPixels(colors);
			if(type != typeof(Sprite))
				return texture;
			Sprite sprite = Sprite.Create(texture, new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f), 100);
			sprite.name = texture.name;
			return sprite;
		}
	}

	// key=value lines in PlayerPrefs.txt beside the program, or in the file UNITY_PLAYERPREFS names.
	public static class PlayerPrefs
	{
		static string file { get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Read()
		{
			if(!File.Exists(file))
				return new Dictionary<string, int>();
			return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		/// <summary>
		/// Unity replaces the scene only at the end of the frame; this stub clears and rebuilds it
		/// at once, so code after LoadLevel already sees the new scene.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Action build;
			if(!Player.scenes.TryGetValue(name, out build))
			{
				Console.WriteLine("Error: level '" + name + "' couldn't be loaded");
				return;
			}
			Player.objects.Clear();
			Player.touching.Clear();
			build();
			Player.Step();
		}

		public static void Quit()
		{
			// Unity closes the built player here and ignores the call in the editor; this stub
			// only sets the flag that the host loop checks.
			Player.quit = true;
		}
	}

	// The Unity player's part: the scene, the registered scenes and prefabs, messages, and the loop after each input step.
	public static class Player
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static bool quit;
		internal static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		// A prefab stays out of the scene.
		public static void Prefab(string path, GameObject prefab)
		{
			objects.Remove(prefab);
			assets[path] = prefab;
		}

		// Mouse messages reach only an object with an enabled collider.
		public static void Mouse(GameObject target, string message)
		{
			if(target.collider2D != null && target.collider2D.enabled)
				Send(target, message);
		}

		public static void Send(GameObject target, string message, params object[] args)
		{
			foreach(Component c in target.components.ToArray())
				Call(c, message, args);
		}

		static void Call(Component c, string message, object[] args)
		{
			MethodInfo method = c is MonoBehaviour ? c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
			if(method != null)
				method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Start for each new behaviour, in creation order; then OnTriggerEnter2D for each pair of boxes that have just come to overlap.
		public static void Step()
		{
			// Unity starts only enabled behaviours; this loop ignores enabled.
			for(int k = 0; k < objects.Count; k++)
				foreach(MonoBehaviour b in objects[k].components.OfType<MonoBehaviour>().Where(b => !b.started).ToArray())
				{
					b.started = true;
					Call(b, "Start", new object[0]);
				}
			BoxCollider2D[] boxes = objects.Select(o => o.collider2D as BoxCollider2D).Where(b => b != null && b.enabled).ToArray();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for(int i = 0; i < boxes.Length; i++)
				for(int j = i + 1; j < boxes.Length; j++)
				{
					BoxCollider2D a = boxes[i], b = boxes[j];
					// Unity sends trigger messages only if one of the two objects has a
					// Rigidbody2D; this stub needs none.
					if(!(a.isTrigger || b.isTrigger) || !Overlap(a, b))
						continue;
					now.Add((a, b));
					if(touching.Contains((a, b)))
						continue;
					Send(a.gameObject, "OnTriggerEnter2D", b);
					Send(b.gameObject, "OnTriggerEnter2D", a);
				}
			touching = now;
		}

		static bool Overlap(BoxCollider2D a, BoxCollider2D b)
		{
			Vector3 pa = a.transform.position, sa = a.transform.localScale, pb = b.transform.position, sb = b.transform.localScale;
			return Math.Abs(pa.x + a.center.x * sa.x - pb.x - b.center.x * sb.x) < (a.size.x * sa.x + b.size.x * sb.x) / 2
				&& Math.Abs(pa.y + a.center.y * sa.y - pb.y - b.center.y * sb.y) < (a.size.y * sa.y + b.size.y * sb.y) / 2;
		}
	}
}
