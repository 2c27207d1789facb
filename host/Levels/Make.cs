// Helpers for the scene builders: objects, texts, buttons, sprites and placeholders, as the inspector would set them.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Static helpers shared by every scene builder. Each one creates objects and components the way
/// the inspector would have set them.
/// </summary>
public static class Make
{
	/// <summary>
	/// With a null parent the object stays at the scene root. Assigning transform.parent keeps the
	/// object's world position.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// All prefab placeholders come from EngineHost.NewPrefab; this wrapper adds nothing.
	/// </summary>
	public static GameObject Prefab(string name)
	{
		return EngineHost.NewPrefab(name);
	}

	/// <summary>
	/// The MainCamera tag is what Camera.main searches for, so scripts that use Camera.main find
	/// this camera.
	/// </summary>
	public static Camera Camera()
	{
		GameObject go = Obj("Main Camera");
		go.tag = "MainCamera";
		return go.AddComponent<Camera>();
	}

	public static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	public static SpriteText Text(string name, GameObject parent, string text = "")
	{
		SpriteText t = Add<SpriteText>(name, parent);
		t.Text = text;
		return t;
	}

	/// <summary>
	/// The label is a child named name + "Label". A null method becomes "", so buttons driven only
	/// by a panel manager carry an empty method name rather than null.
	/// </summary>
	public static T Button<T>(string name, GameObject parent, string label, MonoBehaviour target, string method) where T : AutoSpriteControlBase
	{
		T b = Add<T>(name, parent);
		b.spriteText = Text(name + "Label", b.gameObject, label);
		b.scriptWithMethodToInvoke = target;
		b.methodToInvoke = method ?? "";
		return b;
	}

	public static UIButton Button(string name, GameObject parent, string label, MonoBehaviour target, string method)
	{
		return Button<UIButton>(name, parent, label, target, method);
	}

	// the skull bounties panel (title extras, road pause menu): the five active skulls with their selection overlays, description, progress
	public static GameObject Skulls(string name, GameObject parent, BetterPanelManager manager, GameObject returnPanel)
	{
		// The five buttons call SkullButton1 through SkullButton5, and each holds its own
		// "Selected" overlay as a child. The buttons and overlays arrays line up by index.
		SkullPanel skulls = Add<SkullPanel>(name, parent);
		GameObject go = skulls.gameObject;
		skulls.mainPanelManager = manager;
		skulls.returnPanel = returnPanel;
		skulls.buttons = new BTButton[5];
		skulls.overlays = new BTButton[5];
		for (int i = 0; i < 5; i++)
		{
			skulls.buttons[i] = Button<BTButton>("Skull" + (i + 1), go, "Skull " + (i + 1), skulls, "SkullButton" + (i + 1));
			skulls.overlays[i] = Button<BTButton>("Selected", skulls.buttons[i].gameObject, "selected", null, null);
		}
		skulls.description = Text("Description", go);
		skulls.progress = Text("Progress", go);
		skulls.earned = Text("Earned", go);
		Button("Back", go, "Back", skulls, "Back");
		return go;
	}

	// Fills every unset field of a component as Unity's serializer would: empty strings, arrays, lists and serializable classes,
	// and a blank placeholder named after the field for each object reference (missing art, sounds, unset refs).
	public static T Fill<T>(T component) where T : Component
	{
		// Only public instance fields are visited. Private fields, including ones marked for
		// serialization, are left alone.
		foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value = f.GetValue(component);
			// A field is skipped when it holds a live Unity object, is marked NonSerialized, or
			// holds any non-null non-Unity value such as a set string or an int. Unity's
			// overloaded != treats a destroyed object as null, so such a field is filled again.
			if (value as UnityEngine.Object != null || f.IsDefined(typeof(NonSerializedAttribute)) || (value != null && !(value is UnityEngine.Object)))
				continue;
			Type t = f.FieldType;
			// GameObject and Transform come before the generic Component branch. A Transform
			// cannot be added with AddComponent, so it is taken from a new child instead.
			if (t == typeof(GameObject))
				f.SetValue(component, Obj(f.Name, component.gameObject));
			else if (t == typeof(Transform))
				f.SetValue(component, Obj(f.Name, component.gameObject).transform);
			else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
				f.SetValue(component, Obj(f.Name, component.gameObject).AddComponent(t));
			else if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !t.IsAbstract)
				f.SetValue(component, Activator.CreateInstance(t));
			else if (t.IsArray)
				f.SetValue(component, Array.CreateInstance(t.GetElementType(), 0));
			else if (t == typeof(string))
				f.SetValue(component, "");
			else if (t.IsClass && (t.IsDefined(typeof(SerializableAttribute), false) || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))) && t.GetConstructor(Type.EmptyTypes) != null)
				f.SetValue(component, Activator.CreateInstance(t));
		}
		return component;
	}
}
