// Stand-in for the Unity engine (UnityEngine): GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool activeFlag = true;
		[NonSerialized] internal bool isPrefab;
		[NonSerialized] internal bool dontDestroyOnLoad;
		[NonSerialized] readonly Transform transformComponent;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool prefab)
		{
			objName = name;
			isPrefab = prefab;
			transformComponent = new Transform();
			components.Add(transformComponent);
			transformComponent.owner = this;
			if (!prefab)
			{
				EngineHost.Register(this);
				EngineHost.Register(transformComponent);
			}
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Transform transform
		{
			get { return transformComponent; }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transformComponent; !(t is null); t = t.parentT)
				{
					if (!t.owner.activeFlag)
					{
						return false;
					}
				}
				return true;
			}
		}

		public bool active
		{
			get { return activeFlag; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (activeFlag == value)
			{
				return;
			}
			activeFlag = value;
			EngineHost.Refresh(this);
		}

		public void SetActiveRecursively(bool state)
		{
			SetFlags(transformComponent, state);
			EngineHost.Refresh(this);
		}

		static void SetFlags(Transform t, bool state)
		{
			t.owner.activeFlag = state;
			foreach (Transform child in t.children)
			{
				SetFlags(child, state);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform))
			{
				return transformComponent;
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (!(b is null))
			{
				EngineHost.RefreshOne(b);
			}
			return c;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			if (!isPrefab)
			{
				EngineHost.Register(c);
			}
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T)
				{
					return (T)c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T)
				{
					list.Add((T)c);
				}
			}
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> list = new List<T>();
			Collect(transformComponent, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> list) where T : Component
		{
			foreach (Component c in t.owner.components)
			{
				if (!c.destroyed && c is T)
				{
					list.Add((T)c);
				}
			}
			foreach (Transform child in t.children)
			{
				if (includeInactive || child.owner.activeFlag)
				{
					Collect(child, includeInactive, list);
				}
			}
		}

		// the game finds objects by plain name only
		public static GameObject Find(string name)
		{
			foreach (GameObject go in EngineHost.Objects)
			{
				// A name containing '/' is compared as a whole string, unlike Unity, which treats
				// it as a path through the hierarchy.
				if (!go.destroyed && go.activeInHierarchy && go.objName == name)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in EngineHost.Objects)
			{
				// A tag that was never defined gives an empty array in this stub, unlike Unity,
				// which throws.
				if (!go.destroyed && go.tag == tag && go.activeInHierarchy)
				{
					list.Add(go);
				}
			}
			return list.ToArray();
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return owner.GetComponent<Rigidbody>(); }
		}

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return owner.GetComponentsInChildren<T>(false);
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value)
				{
					return;
				}
				enabledFlag = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (!(b is null))
				{
					EngineHost.RefreshOne(b);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool isOn;
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineHost.StartCoroutine(this, routine);
		}
	}
}
