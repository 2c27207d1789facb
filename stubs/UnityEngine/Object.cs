// Stand-in for the Unity engine (UnityEngine): Object (fake-null, Instantiate, Destroy, scene queries) and inspector attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal long id = ++lastId;
		[NonSerialized] internal bool destroyed;
		[NonSerialized] internal string objName = "";
		static long lastId;

		public virtual string name
		{
			get { return objName; }
			set { objName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !(o is null) && !o.destroyed;
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, true, position, rotation);
		}

		public static void Destroy(Object obj)
		{
			EngineHost.QueueDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go is null && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			if (go is null)
			{
				return;
			}
			go.transform.root.gameObject.dontDestroyOnLoad = true;
		}

		public static Object[] FindSceneObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in EngineHost.Objects)
			{
				if (go.destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
				}
				foreach (Component c in go.components)
				{
					if (!c.destroyed && type.IsInstanceOfType(c))
					{
						found.Add(c);
					}
				}
			}
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
			{
				result[i] = found[i];
			}
			return result;
		}
	}

	// Instantiate: copies a GameObject tree with its components' fields; references into the tree point into the copy.
	static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		public static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (!original)
			{
				throw new ArgumentException("The thing you want to instantiate is null.");
			}
			GameObject source = original as GameObject;
			if (source is null)
			{
				if (!(original is Component))
				{
					// Unity's Instantiate also clones other Object kinds such as ScriptableObject,
					// but this stub accepts only a GameObject or a Component and throws for
					// anything else.
					throw new ArgumentException("Instantiate of " + original.GetType().Name + " is not supported.");
				}
				source = ((Component)original).gameObject;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> originals = new List<Component>();
			Transform src = source.transform;
			GameObject root = CopyTree(src, null, map, originals);
			root.name = source.name + "(Clone)";
			if (place)
			{
				root.transform.localPosition = position;
				root.transform.localRotation = rotation;
			}
			else
			{
				root.transform.localPosition = src.position;
				root.transform.localRotation = src.rotation;
			}
			for (int i = 0; i < originals.Count; i++)
			{
				CopyFields(originals[i], (Component)map[originals[i]], map);
			}
			EngineHost.Refresh(root);
			return map[original];
		}

		static GameObject CopyTree(Transform src, Transform parent, Dictionary<Object, Object> map, List<Component> originals)
		{
			GameObject from = src.gameObject;
			GameObject go = new GameObject(from.name);
			go.tag = from.tag;
			go.layer = from.layer;
			go.activeFlag = from.activeFlag;
			map[from] = go;
			map[src] = go.transform;
			if (!(parent is null))
			{
				go.transform.parentT = parent;
				parent.children.Add(go.transform);
			}
			go.transform.localPosition = src.localPosition;
			go.transform.localRotation = src.localRotation;
			go.transform.localScale = src.localScale;
			foreach (Component c in from.components)
			{
				if (c is Transform || c.destroyed)
				{
					continue;
				}
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
				originals.Add(c);
			}
			foreach (Transform child in src.children.ToArray())
			{
				if (!child.destroyed)
				{
					CopyTree(child, go.transform, map, originals);
				}
			}
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(from.GetType()))
			{
				f.SetValue(to, Remap(f.GetValue(from), map));
			}
		}

		static FieldInfo[] Fields(Type type)
		{
			FieldInfo[] fields;
			if (fieldCache.TryGetValue(type, out fields))
			{
				return fields;
			}
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
#pragma warning disable SYSLIB0050
					// Every instance field without [NonSerialized] is copied, private ones
					// included, whereas Unity's Instantiate carries over only serialized fields
					// (public or marked SerializeField), so private state survives here where
					// Unity would leave it at its initial value.
					if ((f.Attributes & FieldAttributes.NotSerialized) == 0)
#pragma warning restore SYSLIB0050
					{
						list.Add(f);
					}
				}
			}
			fields = list.ToArray();
			fieldCache[type] = fields;
			return fields;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is null)
			{
				return null;
			}
			Object o = value as Object;
			if (!(o is null))
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Array array = value as Array;
			if (!(array is null))
			{
				Array copy = (Array)array.Clone();
				if (array.Rank == 1 && !array.GetType().GetElementType().IsValueType)
				{
					for (int i = 0; i < copy.Length; i++)
					{
						copy.SetValue(Remap(array.GetValue(i), map), i);
					}
				}
				return copy;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					copy.Add(Remap(item, map));
				}
				return copy;
			}
			// Other reference values, such as plain class instances, are shared with the original
			// here, whereas Unity's serialization gives the clone its own copy of [Serializable]
			// class fields.
			return value;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
