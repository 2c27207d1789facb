/*
 * Runs the roadside trade screen. On enable it rolls a stack of zero to three Trade offers when
 * Distance has changed since the last roll, then shows the top offer. Yes applies the offer and No
 * skips it, and both move on to the next. Once the stack is empty the buttons become Done and Keep
 * Waiting, and Keep Waiting spends time through a popup before rolling again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TradePanel : MonoBehaviour {
	
	public SpriteText numText;
	public BetterPanelManager panelManager;
	public UIButton yesButton;
	public UIButton noButton;
	public UIButton waitButton;
	public SpriteText tradeText;
	public SpriteText waitText;
	public PackedSprite[] supplySprites;
	private Stack<Trade> trades;
	
	public float nooneChance = 0.4f;
	public float oneTradeChance = 0.3f;
	public float twoTradeChance = 0.2f;
	public float threeTradeChance = 0.1f;
	
	/// <summary>
	/// Distance at the last roll; starting at -1 makes the first enable roll as long as Distance is
	/// not -1.
	/// </summary>
	private int lastTimeCheck = -1;
	
	/// <summary>
	/// Set by WaitForTrade and cleared by Update once the popup closes.
	/// </summary>
	private bool waitingOnTimePopup = false;
	
	void OnDestroy()
	{
		numText = null;
		panelManager = null;
		yesButton = null;
		noButton = null;
		waitButton = null;
		tradeText = null;
		waitText = null;
		supplySprites = null;
		trades = null;
	}
	
	void OnEnable()
	{
		if(tradeText.RenderCamera == null)
			tradeText.RenderCamera = Camera.mainCamera;
		if(lastTimeCheck != Stats.Distance)//If we've traveled, make a new trade
			GenerateTrades();
		
		RandomSupplySprites();
		
		UpdateTrade();	
	}
	
	public void WaitForTrade()
	{
		// Asks GameManager for a one-unit time change of the trade kind; new offers wait until
		// that popup is gone.
		GameManager.TimePopup(1, eTimeChange.Trade);
		waitingOnTimePopup = true;
	}
	
	void Update()
	{
		if(waitingOnTimePopup && !GameManager.bTimePopup)//Wait for time popup to finish
		{
			waitingOnTimePopup = false;
			GenerateTrades();
			UpdateTrade();
		}
	}
	
	void FixedUpdate()
	{
		// Rebuilt every physics step, so counts show a trade as soon as it is applied; zero counts
		// get the dark tint.
		numText.Text = 
			((Stats.Fuel==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Fuel.ToString() + "\n" + 
			((Stats.Scrap==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Scrap.ToString() + "\n" + 
			((Stats.Food==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Food.ToString() + "\n" +
			((Stats.Medkit==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Medkit.ToString() + "\n" + 
			((Stats.Ammo==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Ammo.ToString() + "\n" +
			((Stats.Tire==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Tire.ToString() + "\n" +
			((Stats.Battery==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Battery.ToString() + "\n" +
			((Stats.Muffler==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Muffler.ToString() + "\n" +
			((Stats.Money==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Money.ToString();
	}
	
	public void RandomSupplySprites()
	{
		List<int> temp = new List<int>();
		//NONE, GAS, SCRAP, FOOD, MEDKIT
		for(int i = 0; i < supplySprites.Length; ++i)
			temp.Add(-1);
		
		int rand = Random.Range(0, 5);
		// Gives each sprite a distinct value from 0–4. This needs five or fewer sprites, or the
		// redraw loop can never finish.
		for(int i = 0; i < supplySprites.Length; ++i)
		{
			while(temp.Contains(rand))
				rand = Random.Range(0, 5);
			temp[i] = rand;
			
			//Halloween
			if(Stats.Halloween && rand == 1)
				supplySprites[i].PlayAnim("Halloween");
			else
				supplySprites[i].PlayAnim(rand);
		}
	}
	
	public void GenerateTrades()
	{
		lastTimeCheck = Stats.Distance;
		trades = new Stack<Trade>();
		
		// Raising the floor shrinks the no-one band. With the default chances and the sign, the
		// roll spans 0.3–1, so no one ≈14%, one ≈43%, two ≈29%, three ≈14%; without the sign the
		// split is 40/30/20/10%.
		float chance = Random.Range(StartingPerc(),1f);
		if(chance <= nooneChance)
			tradeText.Text = "You encounter no one to trade with.";
		else if(chance <= nooneChance + oneTradeChance)
			trades.Push(new Trade());
		else if(chance <= nooneChance + oneTradeChance + twoTradeChance)
		{
			trades.Push(new Trade());
			trades.Push(new Trade());
		}
		else
		{
			trades.Push(new Trade());
			trades.Push(new Trade());
			trades.Push(new Trade());
		}
	}
	
	public void UpdateTrade()
	{
		if(trades.Count > 0)
		{
			tradeText.Text = trades.Peek().text;
			yesButton.gameObject.SetActiveRecursively(true);
			// Yes is greyed out and disabled when the player holds less than the asked amount.
			if(Stats.GetResource(trades.Peek().yourResource) >= trades.Peek().yourAmount)
			{
				yesButton.controlIsEnabled = true;
				yesButton.GetComponentInChildren<SpriteText>().Color = Color.white;
			}
			else
			{
				yesButton.controlIsEnabled = false;
				yesButton.GetComponentInChildren<SpriteText>().Color = new Color(145f/255f,145f/255f,145f/255f);
			}
			noButton.Text = "No";
			waitButton.gameObject.SetActiveRecursively(false);
			waitText.gameObject.SetActiveRecursively(true);
			// Counts the offers behind the current one: 3 on the stack shows "2 trades waiting", 2
			// shows "1 trade waiting", and 1 shows nothing.
			if(trades.Count > 1)
			{
				if(trades.Count == 2)
					waitText.Text = (trades.Count-1) + " trade waiting";
				else
					waitText.Text = (trades.Count-1) + " trades waiting";
			}else
				waitText.Text = string.Empty;
		}else
		{
			yesButton.gameObject.SetActiveRecursively(false);
			noButton.Text = "Done";
			waitButton.gameObject.SetActiveRecursively(true);
			waitText.gameObject.SetActiveRecursively(false);
			waitButton.spriteText.characterSize = 40;
			waitButton.Text = "Keep Waiting";
			if(tradeText.Text != "You encounter no one to trade with.")
				tradeText.Text = "You encounter no one else to trade with.";
		}
	}
	
	public void NoDoneButton()
	{
		// With nothing left this acts as Done and hands control back to the tabs.
		if(trades.Count <= 0)
		{
			panelManager.ReEnableTabs();
			return;
		}
		else
		{
			trades.Pop();
			UpdateTrade();
		}
	}
	
	public void YesButton()
	{
		Stats.NoTrade = false;
		SkullInfo.Instance.Increment(eSkull.Trade);
		// Adds their amount and subtracts yours through a negative amount, then pops through
		// NoDoneButton. The Yes button is hidden when the stack is empty, so Peek has an offer
		// here.
		Stats.GiveResource(trades.Peek().theirResource, trades.Peek().theirAmount);
		Stats.GiveResource(trades.Peek().yourResource, -trades.Peek().yourAmount);
		NoDoneButton();
	}

	//If we have a yard sale sign misc part, we get better percentages on the merchant/no one
	public float StartingPerc()
	{
		if(Stats.MiscCarPart != null && Stats.MiscCarPart.name == "Yard Sale Sign")
			return 0.3f;
		return 0f;
	}
}
