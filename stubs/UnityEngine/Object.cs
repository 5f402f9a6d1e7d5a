// Stand-in for the Unity engine: objects, game objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as in the engine
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// Only a GameObject is accepted here, and a component fails the cast. Unity also takes a
		/// component and keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject) target).keptOnLoad = true;
		}

		// Only registered prefabs can be instantiated here
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation is ignored, unlike Unity, which applies it.
			GameObject go = ((Prefab) original).build();
			go.transform.position = position;
			return go;
		}

		/// <summary>
		/// Destruction happens at once here. Unity defers it to the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null)
			{
				return;
			}
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
				{
					Destroy(child.gameObject);
				}
				foreach (Component c in go.components.ToArray())
				{
					Destroy(c);
				}
				go.transform.SetParent(null);
				Engine.objects.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb)
				{
					mb.Die();
				}
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;
		internal bool keptOnLoad;

		public Transform transform { get; private set; }

		public GameObject(string name = "New Game Object", params Type[] componentTypes)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			components.Add(transform);
			Engine.objects.Add(this);
			foreach (Type t in componentTypes)
			{
				AddComponent(t);
			}
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
			{
				transform.Activated();
			}
			else if (was && !activeInHierarchy)
			{
				transform.Deactivated();
			}
		}

		void Attach(Component c)
		{
			c.gameObject = this;
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (typeof(Transform).IsAssignableFrom(req.type))
				{
					if (!req.type.IsInstanceOfType(transform))
					{
						ReplaceTransform((Transform) Activator.CreateInstance(req.type));
					}
				}
				else if (GetComponent(req.type) == null)
				{
					AddComponent(req.type);
				}
			}
			if (typeof(Transform).IsAssignableFrom(type))
			{
				ReplaceTransform((Transform) Activator.CreateInstance(type));
				return transform;
			}
			Component c = (Component) Activator.CreateInstance(type);
			Attach(c);
			components.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy)
			{
				mb.Activate();
			}
			return c;
		}

		void ReplaceTransform(Transform t)
		{
			Transform old = transform;
			Attach(t);
			t.CopyFrom(old);
			components[0] = t;
			transform = t;
		}

		public T AddComponent<T>() where T : Component => (T) AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		// Its GameObject's, as in the engine
		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		// This object's and its active children's, depth first
		public T[] GetComponentsInChildren<T>() => gameObject.components.OfType<T>()
			.Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
				{
					return;
				}
				// Disabling calls no OnDisable, unlike Unity.
				isEnabled = value;
				if (value && this is MonoBehaviour mb && gameObject.activeInHierarchy)
				{
					mb.Activate();
				}
			}
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent => parentTransform;

		public Vector3 position
		{
			// Parent rotation and scale are ignored. Unity applies both when converting between
			// local and world position.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// The local position is kept, so the world position moves. Unity's SetParent keeps the
		/// world position by default.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			bool was = gameObject.activeInHierarchy;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (!was && gameObject.activeInHierarchy)
			{
				Activated();
			}
			else if (was && !gameObject.activeInHierarchy)
			{
				Deactivated();
			}
		}

		public Transform FindChild(string childName) => children.FirstOrDefault(c => c.gameObject.name == childName);

		public int GetSiblingIndex() => parentTransform == null ? 0 : parentTransform.children.IndexOf(this);

		public void SetSiblingIndex(int index)
		{
			if (parentTransform == null)
			{
				return;
			}
			List<Transform> list = parentTransform.children;
			list.Remove(this);
			list.Insert(Math.Clamp(index, 0, list.Count), this);
		}

		internal virtual void CopyFrom(Transform other)
		{
			localPosition = other.localPosition;
			localScale = other.localScale;
			parentTransform = other.parentTransform;
			if (parentTransform != null)
			{
				parentTransform.children[parentTransform.children.IndexOf(other)] = this;
			}
			children = other.children;
		}

		internal void Activated()
		{
			foreach (MonoBehaviour mb in gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				mb.Activate();
			}
			foreach (Transform child in children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					child.Activated();
				}
			}
		}

		/// <summary>
		/// Deactivation stops coroutines but calls no OnDisable, unlike Unity.
		/// </summary>
		internal void Deactivated()
		{
			foreach (MonoBehaviour mb in gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				mb.StopAllCoroutines();
			}
			foreach (Transform child in children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					child.Deactivated();
				}
			}
		}
	}

	public class RectTransform : Transform
	{
		public enum Axis
		{
			Horizontal,
			Vertical
		}

		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Vector2 sizeDelta { get; set; }
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

		/// <summary>
		/// Only sizeDelta and pivot shape the rect here. When anchors differ, Unity also adds the
		/// parent's span between them.
		/// </summary>
		public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			sizeDelta = axis == Axis.Horizontal ? new Vector2(size, sizeDelta.y) : new Vector2(sizeDelta.x, size);
		}
	}
}
