/*
 * Runs an end-credits sequence: each credit section's names become zombies that scroll past while
 * the player steers a car up and down and can run them over for a kill count. `FixedUpdate` drives
 * a state machine over eight name lists (`lists`). For each section it shows a title, spawns one
 * zombie per name at that section's rate, then waits until every live zombie's collider has left
 * `Colliders` before moving to the next. Zombies are reused through a pool in `ZombieList`. `FF`
 * scales the spawn rate, the title and car speeds, and the background scroll. After the eighth
 * section it shows a closing title, counts down, and returns to the title scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Credits : MonoBehaviour
{
	/// <summary>
	/// Phases of one credit section. Start shows the title, Spawning emits zombies until the list
	/// is empty, and Finishing waits for the screen to clear. Once `index` reaches 8, Finishing
	/// also runs the final countdown.
	/// </summary>
	private enum eCreditState 
	{
		Start,
		Spawning,
		Finishing
	};

	private eCreditState state;
	/// <summary>
	/// Eight name lists indexed by section, built in `Start`. Each list is consumed: `SpawnZombie`
	/// removes a name once its zombie is placed, so each section plays only once.
	/// </summary>
	private List<string>[] lists;
	/// <summary>
	/// Seconds between spawns for the matching entry of `lists`, before division by `FF`.
	/// </summary>
	private float[] spawnRates;
	/// <summary>
	/// Current section, 0 to 7 while sections play. The value 8 means all sections are done and the
	/// end countdown is running.
	/// </summary>
	private int index;

	/// <summary>
	/// Pool of inactive zombies returned through `AddToList`. `SpawnZombie` reuses these before it
	/// instantiates new ones.
	/// </summary>
	private List<CreditsZombie> ZombieList;

	public List<string> JalmeRo;
	public List<string> Artists;
	public List<string> Sound;
	public List<string> AdditionalArt;
	public List<string> Designers;
	public List<string> ConsultantDesigners;
	public List<string> SpecialThanks;
	/// <summary>
	/// Filled in `Start` by the `Kickstarters…` methods after being replaced with a fresh list.
	/// </summary>
	public List<string> Kickstarters;

	public SpriteText creditTitle;
	/// <summary>
	/// When false, the title slides right only while its x is below 0, so it stops near the centre.
	/// `MoveCredits` sets it true so the title keeps sliding on. `SetCreditTitle` clears it for
	/// each new title.
	/// </summary>
	private bool bMoveCredit;

	public GameObject killObject;
	public SpriteText countText;
	/// <summary>
	/// Shown in `countText`. The kill display stays hidden until the first `AddKill`.
	/// </summary>
	public int killCount;
	/// <summary>
	/// Game time of the last successful spawn. It gates the interval in `SpawnZombie`.
	/// </summary>
	private float lastSpawn;

	public UIButton skipButton;
	public UIStateToggleBtn ffButton;
	
	public ScrollingBackground bg;
	public ScrollingBackground road;

	/// <summary>
	/// Speed multiplier, either 1 or 2 as toggled by `FastForward`. It starts at 2, and `Start`
	/// applies it to the scrolling backgrounds.
	/// </summary>
	public float FF = 2;
	/// <summary>
	/// Vertical bounds used both for zombie spawn heights and, with offsets, for clamping the car's
	/// target in `Move`.
	/// </summary>
	public int yTop = 120;
	public int yBottom = -350;
	/// <summary>
	/// Colliders of zombies placed and still in play. Non-overlap checks run against it, and an
	/// empty list is the signal that a section has cleared.
	/// </summary>
	private List<BoxCollider> colliders;
	public List<BoxCollider> Colliders { get { return colliders; } }

	public GameObject creditsZombie;
	private GameObject currentZombie;
	private Vector3 textCollision;
	/// <summary>
	/// World units per fixed step, not per second. It is multiplied by `FF` when moving the car.
	/// </summary>
	private float moveSpeed = 1f;

	/// <summary>
	/// Seconds to wait after the last section before returning to the title scene.
	/// </summary>
	private float endCountdown = 8f;
	
	/// <summary>
	/// Left edge of the screen in world units, set in `Start`. Both the title and zombies are
	/// placed relative to it. For example, a screen 800 units wide gives -400.
	/// </summary>
	public int x;

	public PackedSprite car;

	/// <summary>
	/// Point the car is moving toward. Only its y really varies, because `Move` always takes x and
	/// z from the car's current position.
	/// </summary>
	private Vector3 moveTarget;
	private bool bMoving;
	
	/// <summary>
	/// Drops references to scene objects and the pool when the component is destroyed.
	/// </summary>
	void OnDestroy()
	{
		ZombieList = null;
		
		creditTitle = null;
		
		killObject = null;
		countText = null;
		skipButton = null;
		ffButton = null;
		bg = null;
		road = null;
		
		colliders = null;
		creditsZombie = null;
		currentZombie = null;
		car = null;
	}

	// Use this for initialization
	void Start()
	{
		// The first `FixedUpdate` sees Start and shows the title for section 0.
		state = eCreditState.Start;
		lastSpawn = GameManager.GameTime;

		// The kill counter stays hidden until `AddKill` first runs.
		killObject.SetActiveRecursively(false);
		// Backgrounds are scaled by the initial `FF` here, so later `FastForward` calls can halve
		// or double them and stay in step with `FF`.
		bg.speed *= FF;
		road.speed *= FF;

		ZombieList = new List<CreditsZombie>();
		// These three lists are replaced rather than reused, dropping any entries assigned in the
		// inspector. The other five section lists are appended to by `PopulateCredits` as they
		// are, so they must already exist.
		Kickstarters = new List<string>();

		ConsultantDesigners = new List<string>();
		Designers = new List<string>();
		colliders = new List<BoxCollider>();

		// Half the screen width, negated, places spawns and titles at the left edge.
		x = (int)-(GameManager.ScreenWorldSize.x/2);

		// The fill calls must come after the lists above are created, or the `Add` calls would
		// write into the discarded lists.
		PopulateCredits();
		Kickstarters1();
		Kickstarters10();
		Kickstarters20();
		Kickstarters35();
		Kickstarters50a();
		Kickstarters50b();
		Kickstarters100();
		Kickstarters150();
		Kickstarters250();
		Kickstarters500();
		
		//General
		lists = new List<string>[8];
		
		spawnRates = new float[8];
		
		// The array holds references, so names added later to these lists, or removed by
		// `SpawnZombie`, are seen through `lists`.
		lists[0] = JalmeRo;
		lists[1] = Artists;
		lists[2] = Sound;
		lists[3] = AdditionalArt;
		lists[4] = Designers;
		lists[5] = ConsultantDesigners;
		lists[6] = SpecialThanks;
		lists[7] = Kickstarters;
		
		// After division by `FF`, the default `FF` of 2 gives one zombie per second for the first
		// five sections and 0.5 s for the last.
		spawnRates[0] = 2f;
		spawnRates[1] = 2f;
		spawnRates[2] = 2f;
		spawnRates[3] = 2f;
		spawnRates[4] = 2f;
		spawnRates[5] = 1.5f;
		spawnRates[6] = 1.25f;
		spawnRates[7] = 1f;
	}
	
	void FixedUpdate()
	{
		// Keyboard steering. Only the sign of the vertical axis counts. Inside `FixedUpdate`,
		// `Time.deltaTime` is the fixed step, so the target moves 250 units per second up or down,
		// and `Move` then clamps it.
		if(!Stats.MouseOnly)
		{
			float temp = 0;
			if(Input.GetAxis("Vertical") > 0)
			{
				temp = 1;
			}
			else if(Input.GetAxis("Vertical") < 0)
			{
				temp = -1;
			}
			
			temp *= 250*Time.deltaTime;
			Debug.Log("Moving it " + temp);			
			moveTarget = new Vector3(moveTarget.x,moveTarget.y+temp, moveTarget.z);
			Move();
		}
		
		// Steps the car toward `moveTarget` by `moveSpeed*FF` per fixed step. It stops once the
		// position before the step lies within sqrt(`moveSpeed²·FF`) of the target.
		if(bMoving)
		{
			Vector3 currentPos = car.transform.localPosition;
			car.transform.localPosition = Vector3.MoveTowards(currentPos, moveTarget, moveSpeed*FF);
			if((currentPos - moveTarget).sqrMagnitude <= moveSpeed*moveSpeed*FF)
			{
				bMoving = false;
			}
		}
		
		// Slides the title right at 200·`FF` units per second until its x passes 0, or
		// indefinitely once `MoveCredits` has been called.
		if(creditTitle.transform.position.x < 0 || bMoveCredit)
		{
			Vector3 oldPos = creditTitle.transform.position;
			creditTitle.transform.position = new Vector3((oldPos.x + (200f*Time.deltaTime*FF)), oldPos.y, oldPos.z);
		}

		if(state == eCreditState.Start)
		{
			SetCreditTitle(index);
			state = eCreditState.Spawning;
		}
		else if(state == eCreditState.Spawning)
		{
			// The list shrinks as zombies are placed, so Spawning lasts until every name in the
			// section has been placed on screen.
			if(lists[index].Count > 0)
			{
				SpawnZombie(spawnRates[index]/FF, lists[index]);
			}
			else
			{
				state = eCreditState.Finishing;
			}
		}
		else if (state == eCreditState.Finishing)
		{
			// At index 8 the state stays Finishing for good, so `lists[8]` is never read.
			if(index == 8)
			{
				endCountdown -= Time.deltaTime;
				if(endCountdown <= 0)
				{
					GameManager.StartOver();
					GameManager.Transition("Title");
				}
			}
			else if(Colliders.Count == 0 && index != 8)
			{
				index ++;
				if(index != 8)
				{
					state = eCreditState.Start;
				}
				else
				{
					SetCreditTitle(index);
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the section heading and places it off the left edge. The text width is estimated as
	/// `characterSize` × character count. For example, size 10 with "Artists" (7 characters) and
	/// `x` of -400 puts it at -435. Any id outside 0 to 7 shows the closing title.
	/// </summary>
	public void SetCreditTitle(int id)
	{
		switch(id)
		{
		case 0:
			creditTitle.Text = "JalmeRo";
			break;
		case 1:
			creditTitle.Text = "Artists";
			break;
		case 2:
			creditTitle.Text = "Audio";
			break;
		case 3:
			creditTitle.Text = "Additional Art";
			break;
		case 4:
			creditTitle.Text = "Designers";
			break;
		case 5:
			creditTitle.Text = "Consultant Designers";
			break;
		case 6:
			creditTitle.Text = "Special Thanks";
			// The skip button is made active only when this section's title is set.
			skipButton.gameObject.SetActiveRecursively(true);
			break;
		case 7:
			creditTitle.Text = "Kickstarters";
			break;
		default:
			creditTitle.Text = "THE END";
			break;
		}
		Vector3 oldPos = creditTitle.transform.position;
		creditTitle.transform.position = new Vector3((x - ((creditTitle.characterSize*creditTitle.Text.Length)/2)), oldPos.y, oldPos.z);
		bMoveCredit = false;
	}
	
	/// <summary>
	/// Lets the current title continue sliding past centre and off screen.
	/// </summary>
	public void MoveCredits()
	{
		bMoveCredit = true;
	}
	
	/// <summary>
	/// Leaves the credits at once through the same calls used at the end of the countdown.
	/// </summary>
	public void Skip()
	{
		GameManager.StartOver();
		GameManager.Transition("Title");
	}
	
	/// <summary>
	/// Toggles between normal and double speed. Background speeds are scaled by the same factor so
	/// they stay matched to `FF`. Any other value of `FF` is left unchanged.
	/// </summary>
	public void FastForward()
	{
		if(FF == 1)
		{
			FF = 2;
			bg.speed *= 2;
			road.speed *= 2;
		}
		else if(FF == 2)
		{
			FF = 1;
			bg.speed *= .5f;
			road.speed *= .5f;
		}
	}

	/// <summary>
	/// Counts a kill and updates the on-screen number. The counter object is activated the first
	/// time.
	/// </summary>
	public void AddKill()
	{
		if(!killObject.active)
		{
			killObject.SetActiveRecursively(true);
		}
		killCount ++;
		countText.Text = killCount.ToString();
	}
	
	/// <summary>
	/// Places at most one zombie per call, and only once `spawnRate` seconds have passed since the
	/// last success. It picks a random remaining name and takes a pooled zombie or creates one far
	/// off screen. It then tries random heights until the zombie's collider overlaps none already
	/// in `Colliders`.
	/// </summary>
	public void SpawnZombie(float spawnRate, List<string> names)
	{
		if(GameManager.GameTime > lastSpawn + spawnRate && names.Count > 0)
		{
			// Local index into `names`, separate from the section field `index`.
			int index = UnityEngine.Random.Range(0, names.Count);
			if(ZombieList.Count > 0)
			{
				currentZombie = ZombieList[0].gameObject;
				ZombieList.RemoveAt(0);
				currentZombie.SetActiveRecursively(true);
			}
			else
			{
				// Created far off screen so it is not seen before `Init` sizes it and the loop
				// below positions it.
				currentZombie = (GameObject)Instantiate(creditsZombie, new Vector3(-99990, 99990, 99990), Quaternion.identity);
			}
			
			// `Init` sets the zombie's name and returns the collider sized to it. The width of
			// this collider offsets the spawn x so the zombie starts just beyond the left edge.
			BoxCollider newSize = currentZombie.GetComponent<CreditsZombie>().Init(names[index]);
			
			bool loop = true;
			// The attempt counter is decremented after every try, including a successful one. So a
			// non-overlapping spot is kept only on tries 1 to 29, and the thirtieth try always
			// gives up.
			int maxloop = 30;
			while(loop)
			{
				// `Random.Range` with int arguments excludes the top, so heights run from
				// `yBottom` to `yTop`-1.
				currentZombie.transform.position = new Vector3(x-(newSize.size.x/2), UnityEngine.Random.Range(yBottom, yTop), 0);
				
				loop = false;
				foreach(BoxCollider coll in Colliders)
				{
					if(coll.bounds.Intersects(newSize.bounds))
					{
						loop = true;
						break;
					}
				}
				maxloop --;
				if(maxloop <= 0)
				{
					// When no free spot is found, the zombie goes back to the pool and the name
					// stays in the list. `lastSpawn` is not updated, so the next fixed step tries
					// again immediately.
					AddToList(currentZombie.GetComponent<CreditsZombie>());
					loop = false;
					return;
				}
			}
			
			// The collider is registered, the name consumed and the spawn time recorded only for
			// an active zombie.
			if(currentZombie.active)
			{
			Colliders.Add(newSize);
			currentZombie.GetComponent<CreditsZombie>().StartMoving(this);
			
			// Names are removed by position, so duplicate entries each produce their own zombie.
			names.RemoveAt(index);
			
			// Flags the zombie carrying the final name of this section.
			if(names.Count == 0)
				currentZombie.GetComponent<CreditsZombie>().LastZombie();
			}


			lastSpawn = GameManager.GameTime;
		}	
	}
	
	/// <summary>
	/// Returns a zombie to the pool. It hides the zombie and drops its collider from `Colliders`,
	/// which counts toward a section clearing. It also restores its text colour, parks it far off
	/// screen, and clears its last-zombie flag so reuse starts clean.
	/// </summary>
	public void AddToList(CreditsZombie zombie)
	{
		ZombieList.Add(zombie);
		zombie.gameObject.SetActiveRecursively(false);
		RemoveCollider(zombie.textCollider);
		zombie.spriteText.Color = Color.white;
		zombie.transform.position = new Vector3(-99990, 99990, 99990);
		
		zombie.bLastZombie = false;
	}
	
	public void RemoveCollider(BoxCollider Collider)
	{
		Colliders.Remove(Collider);
	}
	
	/// <summary>
	/// Starts moving the car. With mouse control the target comes from the pointer's world
	/// position; otherwise it keeps the keyboard-adjusted `moveTarget`.
	/// </summary>
	public void Move()
	{
		bMoving = true;
		if(Stats.MouseOnly)
		{
			moveTarget = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
		
		// Clamps the target height. With the defaults this is -330 to 200: a raw y of 300 becomes
		// 200, and -400 becomes -330.
		float clampValue =Mathf.Min(Mathf.Max(moveTarget.y , yBottom + 20), yTop + 80);
		
		moveTarget = new Vector3(car.transform.localPosition.x, clampValue, car.transform.localPosition.z);
	}
	
	/// <summary>
	/// Appends fixed names to five section lists that must already be assigned. These lists are not
	/// reset in `Start`, so entries set in the inspector come first.
	/// </summary>
	public void PopulateCredits()
	{
		JalmeRo.Add("Grant Halvorsen");
		JalmeRo.Add("Peter Lindqvist");
		
		Artists.Add("Corey Whitfield");
		Artists.Add("Owen Falkner");
		
		Sound.Add("Vic Thornbury");
		
		AdditionalArt.Add("Hanna Verbeek");
		AdditionalArt.Add("Lucas Arndt");
		
		SpecialThanks.Add("Rosa Delgado");
		SpecialThanks.Add("Tessa Quill");	
		SpecialThanks.Add("Adrian Varga");
		SpecialThanks.Add("DePaul's DeFrag");
		SpecialThanks.Add("Reddit");
		SpecialThanks.Add("Me dear olde Mum");
		SpecialThanks.Add("Young Horses");
		SpecialThanks.Add("Harold Pemberton");
		SpecialThanks.Add("The Learning Company");
		SpecialThanks.Add("Luis Ortega");
		SpecialThanks.Add("Curtis Bramley");
		SpecialThanks.Add("Wendy");
		SpecialThanks.Add("Gus");
		SpecialThanks.Add("Mom and dad");
		SpecialThanks.Add("Tobin");
		SpecialThanks.Add("Wade Prescott");
		SpecialThanks.Add("Admiral Arcade");
	}
	
	/// <summary>
	/// Appends backer names to `Kickstarters`. Order here does not set display order, because
	/// `SpawnZombie` picks names at random.
	/// </summary>
	public void Kickstarters1()
	{
		Kickstarters.Add("HallowedCosmos");
		Kickstarters.Add("Viktor \"Tavrin\" Ostrowicz");
		Kickstarters.Add("My Brother Calls Me \"Catlad\"");
		Kickstarters.Add("Lou Granger");
		Kickstarters.Add("Trent Fowley");
		Kickstarters.Add("Milo Ashby-Kerr");
		Kickstarters.Add("Petra Lindell");
		Kickstarters.Add("Frank & Helen Whitfield");
		Kickstarters.Add("Konrad Bellheim");
		Kickstarters.Add("Abe Kettering");
		Kickstarters.Add("Dwight Hollaran");
		Kickstarters.Add("Glen Ashworth");
		Kickstarters.Add("Mason Delacroix");
		Kickstarters.Add("Maura Penrose");
		Kickstarters.Add("Kiera McTavish");
		Kickstarters.Add("Bison");
		Kickstarters.Add("Neil Vanderpool");
		Kickstarters.Add("Carlos Fonteira");
		Kickstarters.Add("Erik Haugland");
		Kickstarters.Add("Devin Marlowe");
		Kickstarters.Add("Raj Pereira");
		Kickstarters.Add("Tiago Salles Correia");
		Kickstarters.Add("Hank Brodeur");
		Kickstarters.Add("Puzzlevane.example");
		Kickstarters.Add("Caleb Winfield");
		Kickstarters.Add("Thistle Sagas");
		Kickstarters.Add("Andre Marchand");
		Kickstarters.Add("Colin Reed Sutter");
		Kickstarters.Add("Walter Crane");
		Kickstarters.Add("Arjun (scarf lover) Mehtani");
		Kickstarters.Add("Phil Ravensworth");
		Kickstarters.Add("Nathan Solberg");
		Kickstarters.Add("Mei Tan");
		Kickstarters.Add("Dennis Mcallister");
		Kickstarters.Add("Sandra \"Wookielicious\" Brandt");
		Kickstarters.Add("Kavi Pollard");
		Kickstarters.Add("EEC7");
		Kickstarters.Add("Carl Becker \"Daskin\"");
		Kickstarters.Add("Luca \"Tib\" Ferrante");
		Kickstarters.Add("Derek J. Hollis");
		Kickstarters.Add("Min \"the crusher\" Hwang");
		Kickstarters.Add("Rob Kowal-Dunning");
		Kickstarters.Add("Bo Fletcher");
		Kickstarters.Add("Gerald \"MrGerry\" Pennock");
		Kickstarters.Add("Ronald Kessel (Honker)");
		Kickstarters.Add("@LakesideHermit");
		Kickstarters.Add("Dominic Arthur Quayle");
		Kickstarters.Add("Sean/Karl");
		Kickstarters.Add("Lydia Margaret Ono");
		Kickstarters.Add("Ambrose Felix Whitcombe, Jr.");
		Kickstarters.Add("Curtis Ray Holden");
		Kickstarters.Add("Vince Orlov");
		Kickstarters.Add("Gary Tomczak");
		Kickstarters.Add("Benwillcode");
		Kickstarters.Add("Kyle Everett Stamm");
		Kickstarters.Add("Vernon T. Ashcombe");
		Kickstarters.Add("Louie \"Zarn\" Fennimore");
		Kickstarters.Add("Elias Brockmann");
		Kickstarters.Add("Marco T. Bellucci");
		Kickstarters.Add("Dustin Carrow");
		Kickstarters.Add("Pawel Marek Zdunkowski");
		Kickstarters.Add("Breezy");
		Kickstarters.Add("Martin Gale Ferrow");
		Kickstarters.Add("The Haare");
		Kickstarters.Add("Owen Cutler Pryce MLT RB");
		Kickstarters.Add("Bostjan Kovac");
		Kickstarters.Add("Lucas Freakin' Arndt");
		Kickstarters.Add("@fershur");
		Kickstarters.Add("Yvette Dorsey");
		Kickstarters.Add("Marcel Andre Kessler");
	}
	
	/// <summary>
	/// Appends more names to `Kickstarters`.
	/// </summary>
	public void Kickstarters10()
	{
		Kickstarters.Add("Reed Hargrove");
		Kickstarters.Add("Tomasz Wielgosz");
		Kickstarters.Add("Reptilio");
		Kickstarters.Add("Ward Mcintyre");
		Kickstarters.Add("R Lark");
		Kickstarters.Add("Barry Pennington");
		Kickstarters.Add("Jess Holloway");
		Kickstarters.Add("Rocco Blanding");
		Kickstarters.Add("Kim Ashdown");
		Kickstarters.Add("Linda Vuong");
		Kickstarters.Add("Schlockfest");
		Kickstarters.Add("Paul Hendry c/o Larkspur Agency");
	}
	
	/// <summary>
	/// Appends more names to `Kickstarters`. A name may also appear in another section's list and
	/// would then appear in both.
	/// </summary>
	public void Kickstarters20()
	{		
		Kickstarters.Add("Oscar Trembley");
		Kickstarters.Add("Kyle \"Veltrius Maximus\" Ambler");
		Kickstarters.Add("Ravi Constantin");
		Kickstarters.Add("Reid Ashby-Kerr");
		Kickstarters.Add("Pat O'Halloran");
		Kickstarters.Add("Gil \"Beatnik\" Marchetti");
		Kickstarters.Add("Henrik Vogel");
		Kickstarters.Add("FRED INFINITE");
		Kickstarters.Add("Lyle Brockway");
		Kickstarters.Add("Declan Hurst");
		Kickstarters.Add("RJ Tremaine");
		Kickstarters.Add("Alan Prichard");
		Kickstarters.Add("Wade Ostergaard");
		Kickstarters.Add("Terry Vincent Halsey");
		Kickstarters.Add("Eli Rothbard");
		Kickstarters.Add("Lars Sivert Eikrem");
		Kickstarters.Add("Vornessa");
		Kickstarters.Add("Rowan Pietersen");
		Kickstarters.Add("Jordan Abramov");
		Kickstarters.Add("Rosalind P");
		Kickstarters.Add("Brent Gaskell");
		Kickstarters.Add("Todd Wengert");
		Kickstarters.Add("tkarlo");
		Kickstarters.Add("Colm Tierney");
		Kickstarters.Add("Anthony Bellamy");
		Kickstarters.Add("Ray Sturgeon");
		Kickstarters.Add("Ara Kazarian");
		Kickstarters.Add("m+j");
		Kickstarters.Add("MaMa Lentils");
		Kickstarters.Add("Baron Veskar");
		Kickstarters.Add("Neil R Dunmore");
		Kickstarters.Add("Luc Thibodeau");
		Kickstarters.Add("Vincent Laramie");
		Kickstarters.Add("Mateo Quintana");
		Kickstarters.Add("Liches4Dads");
		Kickstarters.Add("Daniel Kerwick");
		Kickstarters.Add("Topaz817");
		Kickstarters.Add("Miriam Goldhagen");
		Kickstarters.Add("Paige Holcomb");
		Kickstarters.Add("Harrison T Brook");
		Kickstarters.Add("Quill (Pixel Squire Critiques)");
		Kickstarters.Add("Nicholas Farraday");
		Kickstarters.Add("Goldie Pruitt");
		Kickstarters.Add("Tall Hat Toby");
		Kickstarters.Add("Lem Voss");
		Kickstarters.Add("Cliff Barlowe");
		Kickstarters.Add("Dan Rhodes");
		Kickstarters.Add("Joe Castellano");
		Kickstarters.Add("Earl Whitacre");
		Kickstarters.Add("Shawn \"nerdbit\" Mason");
		Kickstarters.Add("Roy Lasker");
		Kickstarters.Add("Cara-Beth O'Donnell");
		Kickstarters.Add("Marc Lefevre");
		Kickstarters.Add("Keely Hrabowski");
		Kickstarters.Add("idlermoss");
		Kickstarters.Add("Sal Benedetto");
		Kickstarters.Add("Pablo Roble");
		Kickstarters.Add("Gina Fiorello");
		Kickstarters.Add("Calico Kit");
		Kickstarters.Add("Grady Tolliver");
		Kickstarters.Add("Nora Faye Linwood");
		Kickstarters.Add("Sirius Dunlap");
		Kickstarters.Add("Debra Keswick");
		Kickstarters.Add("Siobhan Carney");
		Kickstarters.Add("Ted \"Renfield\" Bowers");
		Kickstarters.Add("Mel Garfield");
		Kickstarters.Add("Eleanor Mackay");
		Kickstarters.Add("Isaac (qorvel) Lindeman");
		Kickstarters.Add("Glenn Abernathy");
		Kickstarters.Add("Frederick Stahl");
		Kickstarters.Add("Dory Jean Pratt");
		Kickstarters.Add("Benjamin Albrecht");
		Kickstarters.Add("Hal Wexford");
		Kickstarters.Add("Olivier Castagne");
		Kickstarters.Add("Hector Pell");
		Kickstarters.Add("Len Ashburn");
		Kickstarters.Add("Felix Oberhaus");
		Kickstarters.Add("Terrance \"Friar\" Ballard");
		Kickstarters.Add("Rose Ellen Marlow");
		Kickstarters.Add("R Gordon Hale");
		Kickstarters.Add("TRAVIK M BRENNAN");
		Kickstarters.Add("Rex T. Gable II");
		Kickstarters.Add("Miravelle");
		Kickstarters.Add("@harveyrinse");
		Kickstarters.Add("Cal Whitmore");
		Kickstarters.Add("Wei Lam");
		Kickstarters.Add("Seth Crandall");
		Kickstarters.Add("Gideon");
		Kickstarters.Add("Barry Kinsella");
		Kickstarters.Add("Unclemania");
		Kickstarters.Add("\"drew\" Andy Kessling");
		Kickstarters.Add("Keith \"PorkChops\" Galloway");
		Kickstarters.Add("R3CYCLABLE");
		Kickstarters.Add("Goofy Glove");
		Kickstarters.Add("Dale Hoskins");
		Kickstarters.Add("Graham Mactaggart");
		Kickstarters.Add("Lukas Ahrendt");
		Kickstarters.Add("Seoyun Park");
		Kickstarters.Add("Gerhard \"Nubbin\" Ashford");
		Kickstarters.Add("Vera Cho");
		Kickstarters.Add("Pippino Ravellino");
		Kickstarters.Add("quarnix");
		Kickstarters.Add("Ned Prince");
		Kickstarters.Add("Harold Pemberton");
		Kickstarters.Add("Dolly Marsh");
		Kickstarters.Add("brivolo");
		Kickstarters.Add("Stuart Blevins");
		Kickstarters.Add("Gio \"Nutmeg\" Valente");
		Kickstarters.Add("Frank Doyle");
		Kickstarters.Add("Ray & Pam Thackery");
		Kickstarters.Add("Lou Szabo");
		Kickstarters.Add("Dottie Farrow");
		Kickstarters.Add("Kurt Devereaux");
		Kickstarters.Add("Wes Haldane");
		Kickstarters.Add("Roland Gesner");
		Kickstarters.Add("Benny Tsai");
		Kickstarters.Add("Stan Whitlow");
		Kickstarters.Add("Troy \"Mega Fury\" Lund");
		Kickstarters.Add("Amber Joy");
		Kickstarters.Add("Dean Holm");
		Kickstarters.Add("BobQ");
		Kickstarters.Add("Pierre-Luc \"Plu\" Tremblay");
		Kickstarters.Add("MrFitzBourbon");
		Kickstarters.Add("Lucky Navarro");
		Kickstarters.Add("Trevor Flint");
		Kickstarters.Add("Tiny402");
		Kickstarters.Add("SPARKLERSrWE");
		Kickstarters.Add("Enzo Bartolucci");
		Kickstarters.Add("Cody Herdman");
		Kickstarters.Add("Anders Holst Bjerregaard");
		Kickstarters.Add("Dominic Palladino");
		Kickstarters.Add("Curt Wilder");
		Kickstarters.Add("Henri Bastien");
		Kickstarters.Add("@lilyvantor");
		Kickstarters.Add("Commodore Speck");
		Kickstarters.Add("Gary Novotny ( @gnovpa )");
		Kickstarters.Add("WillowBlue");
		Kickstarters.Add("Zolvan");
		Kickstarters.Add("Rupert Hughes-Lyle");
		Kickstarters.Add("Kevin Ho");
		Kickstarters.Add("Gene Lattimore");
		Kickstarters.Add("Shane McBride");
		Kickstarters.Add("Walter P Simmons");
		Kickstarters.Add("Greg & Tanya Pellow");
		Kickstarters.Add("R.T.Bolton");
		Kickstarters.Add("Kyle P Dempsey");
		Kickstarters.Add("Nikos Papadakis");
		Kickstarters.Add("Leo Yuen");
		Kickstarters.Add("Vanessa Talbridge");
		Kickstarters.Add("Clint Ferris");
		Kickstarters.Add("Albert Ng");
		Kickstarters.Add("GrimHeartxx");
		Kickstarters.Add("Casey Wharton");
		Kickstarters.Add("Randall Pike");
		Kickstarters.Add("Rudy Kassab");
		Kickstarters.Add("Obadiah Westerlin");
		Kickstarters.Add("JuanCarlos R. Fenwick");
		Kickstarters.Add("Clifford Ramsdell");
		Kickstarters.Add("Hugh Carver");
		Kickstarters.Add("Bartholomew Q. Fenwhistle IV, Esquire");
		Kickstarters.Add("Ned Barlow");
		Kickstarters.Add("Louise Pritchard");
		Kickstarters.Add("Vikram Sethi");
		Kickstarters.Add("KyleDJ");
		Kickstarters.Add("velmikan");
		Kickstarters.Add("Trent Lowry");
		Kickstarters.Add("Jesper Moller Thorvaldsen");
		Kickstarters.Add("Gunther Lindemann");
		Kickstarters.Add("Alistair Pembroke");
		Kickstarters.Add("Diego Martin Ferraro");
		Kickstarters.Add("Ruckus Rory");
		Kickstarters.Add("Lulu");
		Kickstarters.Add("Neal Forsythe");
		Kickstarters.Add("Tobias Renwick");
		Kickstarters.Add("Brock \"@bvance\" Vance");
		Kickstarters.Add("Torvi");
		Kickstarters.Add("Nell Ashgrove");
		Kickstarters.Add("Troy Mercer");
		Kickstarters.Add("Garrett Fairbanks");
		Kickstarters.Add("Khalid Al Nuaimi");
		Kickstarters.Add("Ross McLeod");
		Kickstarters.Add("Iris Penhall");
		Kickstarters.Add("Rackusgal");
		Kickstarters.Add("Owen T. Barclay");
		Kickstarters.Add("Edgar Lindgren");
		Kickstarters.Add("P. Weller");
		Kickstarters.Add("Russ Dalton");
		Kickstarters.Add("Vito Caruso");
		Kickstarters.Add("Bartolomeus Quimbleworth the Gassy");
		Kickstarters.Add("Nurse Barney");
		Kickstarters.Add("Leonard C Strom");
		Kickstarters.Add("Anjani Wirawan");
		Kickstarters.Add("Percival Gray");
		Kickstarters.Add("JiM Rolph");
		Kickstarters.Add("Roger K Barnes");
		Kickstarters.Add("Nils Berglund");
		Kickstarters.Add("Tony Hardwick");
		Kickstarters.Add("Lily Zhao");
		Kickstarters.Add("Amos R Stout");
		Kickstarters.Add("Gerald Finch");
		Kickstarters.Add("Plummy Paulie Castiglione");
	}
	
	/// <summary>
	/// Appends more names to `Kickstarters`.
	/// </summary>
	public void Kickstarters35()
	{
		Kickstarters.Add("Adrian Varga");
		Kickstarters.Add("Brianna Kolb");
		Kickstarters.Add("Rusty Pellham");
		Kickstarters.Add("Sid Marvin");
		Kickstarters.Add("Caleb Rourke");
		Kickstarters.Add("Patrick Kerrigan");
		Kickstarters.Add("FurzBlorgs");
		Kickstarters.Add("Ralph Hoffner");
		Kickstarters.Add("Anders Mikkelsen");
		Kickstarters.Add("Simon Lindqvist");
		Kickstarters.Add("Clyde \"Da\" Dunlap");
		Kickstarters.Add("Kyknees");
		Kickstarters.Add("Bernard Kowalczyk");
		Kickstarters.Add("Reese Blackwell");
		Kickstarters.Add("Gregor Steinhoff");
		Kickstarters.Add("Tony Ruggiero");
		Kickstarters.Add("quin");
		Kickstarters.Add("Darren Lim");
		Kickstarters.Add("Kelsey Hartwell Partridge");
		Kickstarters.Add("Korvelian");
		Kickstarters.Add("Maureen Zeeland");
		Kickstarters.Add("Rick Solano");
		Kickstarters.Add("mr. lyman");
		Kickstarters.Add("Dwayne Tully");
		Kickstarters.Add("Genevieve Tarnowska");
		Kickstarters.Add("@glottal");
		Kickstarters.Add("Derrick Solvang");
		Kickstarters.Add("Fennel AKA TrickR00ster");
		Kickstarters.Add("Mac Dunleavy");
		Kickstarters.Add("K Wolff");
		Kickstarters.Add("Pupp");
		Kickstarters.Add("Carla Bingham");
		Kickstarters.Add("tqhelloo");
		Kickstarters.Add("Veronica Stadler");
		Kickstarters.Add("Grant Tanner");
		Kickstarters.Add("Lionel Ashcroft");
		Kickstarters.Add("Stu Pembridge");
		Kickstarters.Add("Dale Dean");
		Kickstarters.Add("BF Oldfield");
		Kickstarters.Add("Deborah L Whitlock");
		Kickstarters.Add("Jeremy Lau");
		Kickstarters.Add("Nina Calloway");
		Kickstarters.Add("Rui Tavares");
		Kickstarters.Add("Martin \"Marv\" Havelka");
		Kickstarters.Add("Aaron Stiller");
		Kickstarters.Add("Heather Colburn");
		Kickstarters.Add("Darnell Rutherford");
		Kickstarters.Add("Augustus R Pembrook");
		Kickstarters.Add("Ada Merriwether");
		Kickstarters.Add("Francis D'Angelo");
		Kickstarters.Add("Rosalie J. Bianchi");
		Kickstarters.Add("K Lowden");
		Kickstarters.Add("GusisnotLate");
		Kickstarters.Add("Silas Brandvold");
		Kickstarters.Add("Quang Le");
		Kickstarters.Add("SpookyElbow");
		Kickstarters.Add("Ghoul Lane");
		Kickstarters.Add("P.J. Halfacre");
		Kickstarters.Add("Ramon Villalobos");
		Kickstarters.Add("Wesley Harlan");
		Kickstarters.Add("Margaret E. Lundquist");
		Kickstarters.Add("Howard T Banks");
		Kickstarters.Add("Samuel Rosenthal");
		Kickstarters.Add("Sith Bramwell");
		Kickstarters.Add("D Marvan");
		Kickstarters.Add("Westbank Lowland Petrakis");
		Kickstarters.Add("Mr Takahara");
		Kickstarters.Add("Bobby Nash");
		Kickstarters.Add("Philip Grunwald");
		Kickstarters.Add("Obi");
		Kickstarters.Add("Marlee Duncan-Pryor");
		Kickstarters.Add("Edward James Vantorre IV");
		Kickstarters.Add("sam3point1");
		Kickstarters.Add("Ivan Dvorak");
		Kickstarters.Add("Tam Vu");
		Kickstarters.Add("Gordon, Tess and Casper Hartley");
		Kickstarters.Add("Maximilian Drake");
		Kickstarters.Add("Darla & Phil Canter-Loomis");
		Kickstarters.Add("Ling Wu");
		Kickstarters.Add("Chuck and Lorna Bixby");
		Kickstarters.Add("Evangeline");
		Kickstarters.Add("Popstar Jasper");
		Kickstarters.Add("Plivernia");
		Kickstarters.Add("Travis Eckhart");
		Kickstarters.Add("Dirk Friedrich");
		Kickstarters.Add("Lance Tibbets");
		Kickstarters.Add("Glenn Sjostrand");
		Kickstarters.Add("Sam Liu");
		Kickstarters.Add("Patricia Monroe");
		Kickstarters.Add("Neil and Joan Bruckner");
		Kickstarters.Add("Brightcrank Games");
		Kickstarters.Add("T Kenley");
		Kickstarters.Add("Mira Santorini");
		Kickstarters.Add("flexo62");
		Kickstarters.Add("wolimaro");
		Kickstarters.Add("Grace Tieu");
		Kickstarters.Add("Simon Fairclough");
		Kickstarters.Add("ZORELA");
		Kickstarters.Add("Rick \"Mow The Lawn\" Lawnsby");
		Kickstarters.Add("Trish Kowalski");
		Kickstarters.Add("Bram van Dijk");
		Kickstarters.Add("Malakor of House Cactus");
		Kickstarters.Add("Rodney Amaral");
		Kickstarters.Add("Vincent \"Sue-Pam-Lou\" Moretti");
		Kickstarters.Add("R.K. Pomeroy");
		Kickstarters.Add("Clint Brookfield");
		Kickstarters.Add("Lou Dressler");
		Kickstarters.Add("Ralf Ziegler");
		Kickstarters.Add("Dennis, Ivy, Owen and Ruth Calder");
		Kickstarters.Add("Howard Kimball");
		Kickstarters.Add("Dylan Wilkes");
		Kickstarters.Add("Nolan Arndt");
		Kickstarters.Add("Harborview Pixel Works");
		Kickstarters.Add("Vic Danforth");
		Kickstarters.Add("RJ \"OmniscientWalrus\" Cabrera");
		Kickstarters.Add("Arthur Pennick");
		Kickstarters.Add("Saul Brenowitz");
		Kickstarters.Add("Dallas Fenn");
		Kickstarters.Add("Hunter L Gundersen");
		Kickstarters.Add("Tyler Ormond");
		Kickstarters.Add("Beaumont Hatfield");
		Kickstarters.Add("Jill Ainsley");
		Kickstarters.Add("Hugh Jass");
		Kickstarters.Add("KLHarwood");
		Kickstarters.Add("Tomokiri");
		Kickstarters.Add("Colby Stanton");
	}
	
	/// <summary>
	/// Appends more names to `Kickstarters`.
	/// </summary>
	public void Kickstarters50a()
	{
		Kickstarters.Add("Trent Megaforce");
		Kickstarters.Add("Roman Wieczorek");
		Kickstarters.Add("Brayden Kohler");
		Kickstarters.Add("Anselm Kruger");
		Kickstarters.Add("Dirk Lemke");
		Kickstarters.Add("Sean O'Malley");
		Kickstarters.Add("Max Borowicz");
		Kickstarters.Add("Elpulpo742");
		Kickstarters.Add("Monica Tillman");
		Kickstarters.Add("Warren Beckett");
		Kickstarters.Add("Elowen Fairfax");
		Kickstarters.Add("Carl Sprouts");
		Kickstarters.Add("Lloyd Fenner");
		Kickstarters.Add("Gil Linen");
		Kickstarters.Add("Stan Kowalchuk");
		Kickstarters.Add("Marcus & Renee Holbrook");
		Kickstarters.Add("Kurt Salter");
		Kickstarters.Add("Lon Tailor");
		Kickstarters.Add("q");
		Kickstarters.Add("Wendell Hatcher");
		Kickstarters.Add("Jonah Maltby");
		Kickstarters.Add("Boris Vantz");
		Kickstarters.Add("Jens Hartung");
		Kickstarters.Add("Rob \"FrostyWidget\" Kalter");
		Kickstarters.Add("Brody Mulcahy");
		Kickstarters.Add("Henry Brackwater");
		Kickstarters.Add("Gordon \"Duke ZED\" Pimlott");
		Kickstarters.Add("QRTIV");
		Kickstarters.Add("Samuel Yoon");
		Kickstarters.Add("Stavros Kalantzis");
		Kickstarters.Add("Frederick Vollmer III");
		Kickstarters.Add("Dana R.");
		Kickstarters.Add("Salvatore Greco");
		Kickstarters.Add("zolmek");
		Kickstarters.Add("Reginald Pettigrew");
		Kickstarters.Add("R Gordon Hale");
	}
	
	/// <summary>
	/// Fills `ConsultantDesigners` (section 5), not `Kickstarters`.
	/// </summary>
	public void Kickstarters50b()
	{
		ConsultantDesigners.Add("Russell Dorn");
		ConsultantDesigners.Add("Gil Keyes");
		ConsultantDesigners.Add("Owen Falkner");
		ConsultantDesigners.Add("Rafael M. Cordero");
		ConsultantDesigners.Add("Nicky Fuentes");
		ConsultantDesigners.Add("L Everett Stroud");
		ConsultantDesigners.Add("Walter Arndt");
		ConsultantDesigners.Add("Neil Gardner");
		ConsultantDesigners.Add("Quinn Ormond");
		ConsultantDesigners.Add("Ambrose Delmonte");
	}
	
	/// <summary>
	/// Also fills `ConsultantDesigners`, after the names added by `Kickstarters50b`.
	/// </summary>
	public void Kickstarters100()
	{
		ConsultantDesigners.Add("Stefan Pawlikowski");
		ConsultantDesigners.Add("Rosa Delgado");
		ConsultantDesigners.Add("Brent Akers");
		ConsultantDesigners.Add("CrateOfGhouls.example");
		ConsultantDesigners.Add("Tanner Bexley");
		ConsultantDesigners.Add("Liam O'Rourke");
		ConsultantDesigners.Add("Gus Fairholm");
		ConsultantDesigners.Add("Robert Allen Whitby");
		ConsultantDesigners.Add("Frankie 3-Times");
		ConsultantDesigners.Add("\"Sir\" Esteban Ruiz Olabarria");
		ConsultantDesigners.Add("Gottfried Wintermann");
		ConsultantDesigners.Add("Nathaniel Woodley");
		ConsultantDesigners.Add("Dorothy & Vincent Haller");
		ConsultantDesigners.Add("Marisol Ybarra");
	}
	
	/// <summary>
	/// Appends more names to `Kickstarters`.
	/// </summary>
	public void Kickstarters150()
	{
		Kickstarters.Add("Danny \"Blobtown\" Saltzman");
		Kickstarters.Add("Grady Wolcott");
		Kickstarters.Add("Emre Hakan Ozdemir ");
		Kickstarters.Add("Morris Feldquist");
		Kickstarters.Add("Cole Harrington");
		Kickstarters.Add("Lumenite Play Works");
		Kickstarters.Add("Victor R Salazar");
	}
	
	/// <summary>
	/// Appends the last names to `Kickstarters`.
	/// </summary>
	public void Kickstarters250()
	{
		Kickstarters.Add("Bladez519");
		Kickstarters.Add("Carol T. Ainsworth");
		Kickstarters.Add("Ike Brophy");
		Kickstarters.Add("Dr. Lawrence Pickett");
		Kickstarters.Add("Gregory Kettle");
		Kickstarters.Add("Vittorio Santangelo");
	}
	
	/// <summary>
	/// Fills `Designers` (section 4). This is that list's only source, because `Start` replaces it
	/// with an empty list first.
	/// </summary>
	public void Kickstarters500()
	{		
		Designers.Add("Dale Halvorsen");
		Designers.Add("Gavin Thornley");
	}
}
