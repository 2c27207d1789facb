// Stand-in for EZ GUI (Above and Beyond Software): the controls - AutoSpriteControlBase (their common base), UIButton, UIRadioBtn,
// UIStateToggleBtn, UISlider, UITextField, UIProgressBar.
// Press() is the host's entry for a tap: on an active control whose controlIsEnabled is true it changes the control's own state,
// then calls methodToInvoke by name (parameterless, any visibility) on scriptWithMethodToInvoke, as EZ GUI does;
// an exception it throws is logged and the game goes on, as in Unity.
// For a UITextField a press is the commit (Enter), when EZ GUI calls its method; for a UISlider, a change made by the player.
using System;
using System.Reflection;
using UnityEngine;

public class AutoSpriteControlBase : SpriteRoot
{
	public bool controlIsEnabled = true;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public SpriteText spriteText;
	string text = "";

	// the label: spriteText's text when there is one, else the control's own string
	public virtual string Text
	{
		get { return spriteText != null ? spriteText.Text : text; }
		set
		{
			if (spriteText != null)
				spriteText.Text = value;
			else
				text = value;
		}
	}

	public virtual void Press()
	{
		if (!controlIsEnabled || !gameObject.activeInHierarchy)
			return;
		Pressed();
		if (scriptWithMethodToInvoke == null || string.IsNullOrEmpty(methodToInvoke))
			return;
		MethodInfo method = null;
		for (Type t = scriptWithMethodToInvoke.GetType(); t != null && method == null; t = t.BaseType)
			method = t.GetMethod(methodToInvoke, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
		if (method == null)
		{
			Debug.LogError(name + ": " + scriptWithMethodToInvoke.GetType().Name + " has no method " + methodToInvoke + "()");
			return;
		}
		try
		{
			method.Invoke(scriptWithMethodToInvoke, null);
		}
		catch (TargetInvocationException e)
		{
			EngineHost.LogException(e.InnerException);
		}
	}

	// the control's own state change on a press
	protected virtual void Pressed()
	{
	}
}

public class UIButton : AutoSpriteControlBase
{
}

// the game only sets Value, never reads it
public class UIRadioBtn : AutoSpriteControlBase
{
	public bool Value;
}

public class UIStateToggleBtn : AutoSpriteControlBase
{
	public string[] stateNames = { "False", "True" };
	int state;

	public int StateNum
	{
		get { return state; }
	}

	public void SetToggleState(string stateName)
	{
		int index = Array.IndexOf(stateNames, stateName);
		if (index < 0)
			Debug.LogError(name + ": no toggle state " + stateName);
		else
			state = index;
	}

	protected override void Pressed()
	{
		state = (state + 1) % stateNames.Length;
	}
}

public class UISlider : AutoSpriteControlBase
{
	public float defaultValue;
	float value;
	bool valueSet;

	// 0..1; defaultValue until a value is set
	public float Value
	{
		get { return valueSet ? value : Clamp01(defaultValue); }
		set
		{
			this.value = Clamp01(value);
			valueSet = true;
		}
	}

	internal static float Clamp01(float v)
	{
		return v < 0f ? 0f : v > 1f ? 1f : v;
	}
}

public class UITextField : AutoSpriteControlBase
{
}

// the game only sets Value, never reads it
public class UIProgressBar : AutoSpriteControlBase
{
	public float Value;
}
