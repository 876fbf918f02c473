// Stand-in for the Unity engine, which can't be had here: objects, their components, and the
// engine's own part (AddComponent, and SendMessage to call Start, Update and OnCollisionEnter).
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		/// <summary>
		/// Marks the object destroyed at once: nothing here keeps time for the delay.
		/// </summary>
		public static void Destroy(Object obj, float t)
		{
			obj.destroyed = true;
		}

		/// <summary>
		/// As in the engine, a destroyed object counts as false.
		/// </summary>
		public static implicit operator bool(Object exists)
		{
			return exists != null && !exists.destroyed;
		}
	}

	public class GameObject : Object
	{
		static List<GameObject> all = new List<GameObject>();
		List<Component> components = new List<Component>();
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			AddComponent<Transform>();
		}

		/// <summary>
		/// The newest object of that name, since the objects of every scene built stay here.
		/// </summary>
		public static GameObject Find(string name)
		{
			return all.FindLast(gameObject => gameObject.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(component => component is T);
		}

		/// <summary>
		/// Nothing is drawn here, so there is nothing to show or hide.
		/// </summary>
		public void SetActive(bool value)
		{
		}

		/// <summary>
		/// Calls the named method, private ones too, on every component that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	/// <summary>
	/// Turns about the vertical axis only: the scripts turn the horse about player.up alone.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		float yaw;

		public Vector3 up { get { return new Vector3(0, 1, 0); } }
		public Vector3 forward { get { return new Vector3(Sin(), 0, Cos()); } }
		public Vector3 right { get { return new Vector3(Cos(), 0, -Sin()); } }

		public void Rotate(Vector3 eulerAngles)
		{
			yaw += eulerAngles.y;
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return right * direction.x + up * direction.y + forward * direction.z;
		}

		float Sin()
		{
			return (float)System.Math.Sin(yaw * System.Math.PI / 180);
		}

		float Cos()
		{
			return (float)System.Math.Cos(yaw * System.Math.PI / 180);
		}
	}
}
