// Stand-in for EZ GUI / SpriteManager 2 (Above and Beyond Software): PackedSprite (an atlas sprite playing frame animations) and UVAnimation.
// Animations advance with Time.deltaTime in the sprite's own Update. An animation the sprite does not have (missing art) is added as a blank placeholder.
using UnityEngine;

public class UVAnimation
{
	public string name = "";
	public int frameCount = 1;
	public float framerate = 15f;
	public int loopCycles;	// 0: plays once and stops on its last frame; -1: loops forever; n: repeats n more times
	internal int curFrame;
	internal int loopsDone;

	public int GetCurPosition()
	{
		return curFrame;
	}

	internal UVAnimation Copy()
	{
		return (UVAnimation)MemberwiseClone();
	}
}

public class PackedSprite : SpriteRoot
{
	public UVAnimation[] animations = new UVAnimation[0];
	UVAnimation curAnim;
	bool animating;
	double timer;
	[System.NonSerialized] UVAnimation[] ownAnimations;

	protected virtual void Awake()
	{
		OwnAnimations();
	}

	protected virtual void Update()
	{
		if (!animating || curAnim == null || curAnim.framerate <= 0f)
			return;
		timer += Time.deltaTime;
		double step = 1.0 / curAnim.framerate;
		while (animating && timer + 1e-6 >= step)
		{
			timer -= step;
			NextFrame();
		}
	}

	void NextFrame()
	{
		if (curAnim.curFrame < curAnim.frameCount - 1)
			curAnim.curFrame++;
		else if (curAnim.loopCycles < 0 || curAnim.loopsDone < curAnim.loopCycles)
		{
			curAnim.loopsDone++;
			curAnim.curFrame = 0;
		}
		else
			animating = false;
	}

	// Instantiate copies the array but shares its UVAnimation objects; like Unity's serialized copy, each sprite gets its own.
	void OwnAnimations()
	{
		if (animations == null)
			animations = new UVAnimation[0];
		if (animations == ownAnimations)
			return;
		UVAnimation[] copy = new UVAnimation[animations.Length];
		for (int i = 0; i < animations.Length; i++)
		{
			copy[i] = animations[i] == null ? Placeholder("") : animations[i].Copy();
			if (animations[i] != null && animations[i] == curAnim)
				curAnim = copy[i];
		}
		animations = ownAnimations = copy;
	}

	static UVAnimation Placeholder(string name)
	{
		UVAnimation anim = new UVAnimation();
		anim.name = name;
		anim.frameCount = 4;
		anim.framerate = 15f;
		return anim;
	}

	UVAnimation AddPlaceholder(string name)
	{
		UVAnimation[] grown = new UVAnimation[animations.Length + 1];
		System.Array.Copy(animations, grown, animations.Length);
		grown[animations.Length] = Placeholder(name);
		animations = ownAnimations = grown;
		return grown[grown.Length - 1];
	}

	void Play(UVAnimation anim)
	{
		curAnim = anim;
		curAnim.curFrame = 0;
		curAnim.loopsDone = 0;
		timer = 0;
		animating = true;
	}

	public void PlayAnim(string name)
	{
		OwnAnimations();
		foreach (UVAnimation anim in animations)
			if (anim.name == name)
			{
				Play(anim);
				return;
			}
		Play(AddPlaceholder(name));
	}

	public void PlayAnim(int index)
	{
		OwnAnimations();
		if (index < 0)
		{
			Debug.LogError(name + ": animation index " + index + " is out of range");
			return;
		}
		while (animations.Length <= index)
			AddPlaceholder("");
		Play(animations[index]);
	}

	public void DoAnim(string name)
	{
		if (animating && curAnim != null && curAnim.name == name)
			return;
		PlayAnim(name);
	}

	public void DoAnim(int index)
	{
		OwnAnimations();
		if (animating && curAnim != null && index >= 0 && index < animations.Length && curAnim == animations[index])
			return;
		PlayAnim(index);
	}

	public void StopAnim()
	{
		animating = false;
	}

	public void PauseAnim()
	{
		animating = false;
	}

	public void UnpauseAnim()
	{
		if (curAnim != null)
			animating = true;
	}

	public void RevertToStatic()
	{
		animating = false;
		curAnim = null;
	}

	public bool IsAnimating()
	{
		return animating;
	}

	public UVAnimation GetCurAnim()
	{
		return curAnim;
	}

	// shows frame n of the current animation (the first one if none); frames beyond the art are blank
	public void SetCurFrame(int index)
	{
		OwnAnimations();
		if (curAnim == null)
			curAnim = animations.Length > 0 ? animations[0] : AddPlaceholder("");
		if (index < 0)
			index = 0;
		if (index >= curAnim.frameCount)
			curAnim.frameCount = index + 1;
		curAnim.curFrame = index;
		timer = 0;
	}

	public void SetFramerate(float fps)
	{
		if (curAnim != null)
			curAnim.framerate = fps;
	}
}
