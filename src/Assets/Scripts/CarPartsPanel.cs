/*
 * Shows the car parts equipped in Stats' five slots (top, front, bottom, back, misc). Awake clones
 * carUpSpriteSheet six times: once as the icon inside infoWindow and once under each slot button.
 * UpdateCarSlots then enables each button and sets its icon frame from the equipped part, or
 * disables the button when the slot is empty. UpdateCarParts picks an animation for each of the
 * four car-body sprites from the equipped part's name; the back slot has no body sprite. The Info
 * handlers pass one slot's part to DisplayPartInfo, which fills in and shows infoWindow, and
 * OnEnable reruns these refreshes each time the panel is shown.
 */
using UnityEngine;

public class CarPartsPanel : MonoBehaviour
{
	public GameObject infoWindow;
	
	public SpriteText currentName;
	public SpriteText currentDesc;
	/// <summary>
	/// Icon inside infoWindow. It is not set from the inspector: Awake creates it from
	/// carUpSpriteSheet, and DisplayPartInfo changes its frame.
	/// </summary>
	PackedSprite currentIcon;
	/// <summary>
	/// World position where Awake places the info icon's clone before parenting it under
	/// infoWindow; setting transform.parent keeps that world position.
	/// </summary>
	public Vector3 iconPos;
	
	public BTButton topPartButton;
	public BTButton frontPartButton;
	public BTButton bottomPartButton;
	public BTButton backPartButton;
	public BTButton miscPartButton;
	
	public PackedSprite topCarSpr;
	public PackedSprite frontCarSpr;
	public PackedSprite bottomCarSpr;
	public PackedSprite miscCarSpr;
	
	/// <summary>
	/// Prefab holding a PackedSprite. Every part icon is a clone of it that plays animation 0, and
	/// the frame within that animation selects which part is drawn.
	/// </summary>
	public GameObject carUpSpriteSheet;
	
	public CarUpgrades carUpInfo;
	/// <summary>
	/// Slot icons created under the slot buttons in Awake. OnEnable checks topPartSpr to tell
	/// whether they exist yet.
	/// </summary>
	private PackedSprite topPartSpr;
	private PackedSprite frontPartSpr;
	private PackedSprite bottomPartSpr;
	private PackedSprite backPartSpr;
	private PackedSprite miscPartSpr;

    void OnDestroy()
    {
		infoWindow = null;
	
		currentName = null;
		currentDesc = null;
		currentIcon = null;
		
		topPartButton = null;
		frontPartButton = null;
		bottomPartButton = null;
		backPartButton = null;
		miscPartButton = null;
		
		carUpSpriteSheet = null;
		
		carUpInfo = null;

        topPartSpr = null;
        frontPartSpr = null;
        bottomPartSpr = null;
        backPartSpr = null;
        miscPartSpr = null;
    }
	
	void OnEnable()
	{
		// The slot icons only exist once Awake has run, so the slot refresh is skipped while
		// topPartSpr is still null.
		if(topPartSpr != null)
		{
			UpdateCarSlots();
			// Hides the window on every reopen, so a description left from the last visit is not
			// still showing.
			infoWindow.SetActiveRecursively(false);
		}
		// The car-body sprites come from the inspector rather than from Awake, so this refresh
		// needs no guard.
		UpdateCarParts();
	}
	
	void Awake()
	{
		//Setting up for carpart selection
		GameObject go = (GameObject)Instantiate(carUpSpriteSheet, iconPos, Quaternion.identity);
		go.transform.parent = infoWindow.transform;
		currentIcon = go.GetComponent<PackedSprite>();
		// Animation 0 must be playing before SetCurFrame, because a part's frame number indexes
		// into that animation.
		currentIcon.PlayAnim(0);
		
		go = (GameObject)Instantiate(carUpSpriteSheet, topPartButton.transform.position, Quaternion.identity);
		go.transform.parent = topPartButton.transform;
		topPartSpr = go.GetComponent<PackedSprite>();
		topPartSpr.PlayAnim(0);
		
		go = (GameObject)Instantiate(carUpSpriteSheet, frontPartButton.transform.position, Quaternion.identity);
		go.transform.parent = frontPartButton.transform;
		frontPartSpr = go.GetComponent<PackedSprite>();
		frontPartSpr.PlayAnim(0);
		
		go = (GameObject)Instantiate(carUpSpriteSheet, bottomPartButton.transform.position, Quaternion.identity);
		go.transform.parent = bottomPartButton.transform;
		bottomPartSpr = go.GetComponent<PackedSprite>();
		bottomPartSpr.PlayAnim(0);
		
		go = (GameObject)Instantiate(carUpSpriteSheet, backPartButton.transform.position, Quaternion.identity);
		go.transform.parent = backPartButton.transform;
		backPartSpr = go.GetComponent<PackedSprite>();
		backPartSpr.PlayAnim(0);
		
		go = (GameObject)Instantiate(carUpSpriteSheet, miscPartButton.transform.position, Quaternion.identity);
		go.transform.parent = miscPartButton.transform;
		miscPartSpr = go.GetComponent<PackedSprite>();
		miscPartSpr.PlayAnim(0);
		
		UpdateCarSlots();
		// The window starts hidden, and only DisplayPartInfo shows it.
		infoWindow.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Syncs each slot button and icon with Stats. A slot holding a part gets an enabled button and
	/// that part's frame; for example, a part with frame 3 shows frame 3 of animation 0.
	/// </summary>
	public void UpdateCarSlots()
	{
		// An empty slot disables its button, so its Info handler cannot pass a null part to
		// DisplayPartInfo, which reads part.name without a null check.
		if(Stats.TopCarPart != null)
		{
			topPartButton.controlIsEnabled = true;
			topPartSpr.PlayAnim(0);
			topPartSpr.SetCurFrame(Stats.TopCarPart.frame);
		}
		else
			topPartButton.controlIsEnabled = false;
		
		
		if(Stats.FrontCarPart != null)
		{
			frontPartButton.controlIsEnabled = true;
			frontPartSpr.PlayAnim(0);
			frontPartSpr.SetCurFrame(Stats.FrontCarPart.frame);
		}
		else
			frontPartButton.controlIsEnabled = false;
		
		
		if(Stats.BottomCarPart != null)
		{
			bottomPartButton.controlIsEnabled = true;
			bottomPartSpr.PlayAnim(0);
			bottomPartSpr.SetCurFrame(Stats.BottomCarPart.frame);
		}
		else
			bottomPartButton.controlIsEnabled = false;
		
		
		if(Stats.BackCarPart != null)
		{
			backPartButton.controlIsEnabled = true;
			backPartSpr.PlayAnim(0);
			backPartSpr.SetCurFrame(Stats.BackCarPart.frame);
		}
		else
			backPartButton.controlIsEnabled = false;
		
		
		if(Stats.MiscCarPart != null)
		{
			miscPartButton.controlIsEnabled = true;
			miscPartSpr.PlayAnim(0);
			miscPartSpr.SetCurFrame(Stats.MiscCarPart.frame);
		}
		else
			miscPartButton.controlIsEnabled = false;
	}
	
	/// <summary>
	/// Maps each equipped part's name to an animation index on the matching car-body sprite. For
	/// example, "Snow Tires" in the bottom slot plays bottomCarSpr animation 2. An empty slot or an
	/// unlisted name plays animation 0.
	/// </summary>
	public void UpdateCarParts()
	{
		//Getting the car sprite
		if(Stats.TopCarPart != null)
		{
			// The case labels must match Stats.TopCarPart.name exactly, including case and
			// punctuation; any other name falls through to the default.
			switch(Stats.TopCarPart.name)
			{
				case "Armored Windows":
					
					topCarSpr.PlayAnim(1);
					break;
				case "Carrier":
					
					topCarSpr.PlayAnim(2);
					break;
				case "Chainsaw Windows":
					
					topCarSpr.PlayAnim(3);
					break;
				case "Solar Panel":
					
					topCarSpr.PlayAnim(4);
					break;
				case "Tinted Windows":
					
					topCarSpr.PlayAnim(5);
					break;
				default:
					
					topCarSpr.PlayAnim(0);
					break;
			}
		}
		else
		{
			topCarSpr.PlayAnim(0);
		}
		
		if(Stats.FrontCarPart != null)
		{
			switch(Stats.FrontCarPart.name)
			{
				case "Cowcatcher":
					frontCarSpr.PlayAnim(1);
					break;
				case "V6 Engine":
					frontCarSpr.PlayAnim(2);
					break;
				case "Fog Lights":
					frontCarSpr.PlayAnim(3);
					break;
				default:
					frontCarSpr.PlayAnim(0);
					break;
			}
		}
		else
		{
			frontCarSpr.PlayAnim(0);
		}
		
		if(Stats.BottomCarPart != null)
		{
			switch(Stats.BottomCarPart.name)
			{
				case "Offroad Tires":
					
					bottomCarSpr.PlayAnim(1);
					break;
				case "Snow Tires":
					
					bottomCarSpr.PlayAnim(2);
					break;
				case "Rain Tires":
					
					bottomCarSpr.PlayAnim(3);
					break;
				case "Nev-R-Break Tires":
					
					bottomCarSpr.PlayAnim(4);
					break;
				case "Sup-R-Last Tires":
					
					bottomCarSpr.PlayAnim(5);
					break;
				default:
					
					bottomCarSpr.PlayAnim(0);
					break;
			}
		}
		else
		{
			bottomCarSpr.PlayAnim(0);
		}
		
		if(Stats.MiscCarPart != null)
		{
			switch(Stats.MiscCarPart.name)
			{
				case "Radio":
					
					miscCarSpr.PlayAnim(1);
					break;
				case "Sno-Cone Machine":
					
					miscCarSpr.PlayAnim(2);
					break;
				case "Yard Sale Sign":
					
					miscCarSpr.PlayAnim(3);
					break;
				case "Air Freshener":
					
					miscCarSpr.PlayAnim(4);
					break;
				case "GPS":
					
					miscCarSpr.PlayAnim(5);
					break;
				default:
					
					miscCarSpr.PlayAnim(0);
					break;
			}
		}
		else
		{
			miscCarSpr.PlayAnim(0);
		}
	}
	
	/// <summary>
	/// Button handler. The Info handlers differ only in which Stats slot they pass on.
	/// </summary>
	public void InfoTop()
	{
		DisplayPartInfo(Stats.TopCarPart);
	}
	
	public void InfoFront()
	{
		DisplayPartInfo(Stats.FrontCarPart);
	}
	
	public void InfoBottom()
	{
		DisplayPartInfo(Stats.BottomCarPart);
	}
	
	public void InfoBack()
	{
		DisplayPartInfo(Stats.BackCarPart);
	}
	
	public void InfoMisc()
	{
		DisplayPartInfo(Stats.MiscCarPart);
	}
	
	/// <summary>
	/// part must not be null. A part whose name is null hides the window instead of showing empty
	/// text.
	/// </summary>
	public void DisplayPartInfo(CarUp part)
	{
		if(part.name != null)
		{
			infoWindow.SetActiveRecursively(true);
			
			currentName.Text 	= part.name;
			currentDesc.Text 	= part.description;
			
			currentIcon.PlayAnim(0);
			// Shows the part's own picture by selecting its frame in animation 0, just as the slot
			// icons do.
			currentIcon.SetCurFrame(part.frame);
		}
		else
		{
			infoWindow.SetActiveRecursively(false);
		}
	}
	
	
}
