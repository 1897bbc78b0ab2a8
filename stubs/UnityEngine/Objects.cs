// A stand-in for the Unity engine (not Unity's code): objects, components and the scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";

		/// <summary>
		/// Only a GameObject can be copied here; Unity's Instantiate takes any Object, such as a
		/// component, and copies the object it belongs to.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name + "(Clone)");
			copy.tag = from.tag;
			copy.components = from.components.Select(c => c.Clone(copy)).ToList();
			return copy;
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string can be set as a tag here; Unity throws for a tag that is not defined in the
		/// project's tag list.
		/// </summary>
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null && t.IsSubclassOf(typeof(Component)));
			if(type == null)
			{
				Console.WriteLine("Error: can't add component '" + className + "' to " + name + ": no script of that name");
				return null;
			}
			return AddComponent(type);
		}

		Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Player.objects.FirstOrDefault(o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Player.objects.Where(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }

		internal virtual Component Clone(GameObject to)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = to;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;
	}

	public class Rigidbody2D : Component
	{
		public float gravityScale = 1;
	}

	public class AudioClip : Object
	{
	}
}
