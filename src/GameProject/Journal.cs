/*
 * Shows a journal of resource tips. Awake binds each button in the buttons array to a handler
 * named "Button" plus its index, and builds the list of pages in a fixed order. Pressing a button
 * slides the info panel in through the panel manager and fills its text with the page at the same
 * index. Button i therefore shows resourcesPage[i], so the button order in the inspector and the
 * page order here must match.
 */
using System.Collections.Generic;

public class Journal : UnityEngine.MonoBehaviour 
{
	public BetterPanelManager panelManager;
	
	public UnityEngine.GameObject infoPanel;
	public SpriteText infoText;
	
	public UIButton[] buttons;
	
	public List<JournalPage> resourcesPage;
	
	
	void OnDestroy()
	{
		panelManager = null;
		infoPanel = null;
		infoText = null;
		buttons = null;
		resourcesPage = null;
	}
	
	// Use this for initialization
	void Awake()
	{
		// UIButton calls its handler by a name string, so each index appended here needs a
		// matching ButtonN method below; those exist for 0 through 7.
		for(int i = 0; i < buttons.Length; i++)
		{	
			buttons[i].scriptWithMethodToInvoke = this;
			buttons[i].methodToInvoke = "Button" + i;
		}
		
		// The list is rebuilt on every Awake, replacing anything set in the inspector; each entry
		// pairs a button title with the body text shown in infoText.
		resourcesPage = new List<JournalPage>();
		
		// The order of the Add calls defines each page's index: Fuel is 0, Food 1, Medkits 2, Ammo
		// 3, Money 4, Car Parts 5 and Scrap 6.
		resourcesPage.Add (new JournalPage("Fuel", "You can travel for 4 hours on a tank of gas." + "\n\n" + "I find that you want to have at least " +
												  "8 tanks with you at any given time so you can make it to your next destination." + "\n\n" + 
												  "And even then, these suckers seem to get lost or stolen all the time."));
		
		resourcesPage.Add (new JournalPage("Food", "Scavenging is the easiest way to get food; other than all the zombies." + "\n\n" + "Depending on the number of people " +
												   "in your group and how you ration your food, you will burn through your food at a rate of 1-3 oz per person, per hour. " +
												   "That means you would be eating an average of 240 oz a day in a group of five."));
		
		resourcesPage.Add (new JournalPage("Medkits", "Sometimes you just need a good old fashioned medkit. They always seem to perk someone up when they are feeling down" +
													  " I've seen a guy with a broken arm say he felt at least 30% better after I patched him up with one of these bad boys." + "\n\n" +
													  "Always a good idea to have a handful of these around for emergencies."));
		
		resourcesPage.Add (new JournalPage("Ammo", "The world has gone to shit! It's a great thing that America loves its guns because I can't ever seem to kill enough " +
												   "of these zombie bastards." + "\n\n" + "You would be suprised how quickly you burn through them. I've easily gone through a few dozen rounds just scavenging for food. " +
												   "And if you ever find yourself surrounded, you'd better be packing."));
		
		resourcesPage.Add (new JournalPage("Money", "Although most traders on the road don't find much value in paper money, there are still little pockets of civilization who cling to the old ways. " +
												    "I'd keep a few hundred on me at any time so I can buy what I need when times get rough. But those merchants really have a funny sense of value for the end times." + 
													"\n\n" + "You should be able to find money while scavenging."));
		
		resourcesPage.Add (new JournalPage("Car Parts", "It's always good to have some spare car parts on you. You don't want to break down in the middle of nowhere and stand around waiting " + 
													    "for someone who wants to trade whatever you got for what you need." + "\n\n" +
														"I always carry a few extra batteries, tires and mufflers on me. Don't leave home without em!"));
		
		resourcesPage.Add (new JournalPage("Scrap", "You will need to scavenge for scrap if your car breaks down. You can make some general repairs to your vehicle with all the scrap lying around. " + 
													"The more you have the better chance it will stick." + "\n\n" + "I usually just get repairs at the auto shops myself. It's pricey but I'm no good with my hands."));

	}
	
	/// <summary>
	/// These parameterless wrappers exist because the button callback is a method name taking no
	/// arguments; each one only forwards its fixed index to Button.
	/// </summary>
	public void Button0()
	{
		Button(0);
	}
	
	public void Button1()
	{
		Button(1);
	}
	
	public void Button2()
	{	
		Button(2);
	}
	
	public void Button3()
	{	
		Button(3);
	}
	
	public void Button4()
	{	
		Button(4);
	}
	
	public void Button5()
	{	
		Button(5);
	}
	
	public void Button6()
	{	
		Button(6);
	}
	
	public void Button7()
	{	
		Button(7);
	}
	
	public void Button(int id)
	{
		// The panel is brought in before the text is set; id must be a valid index into
		// resourcesPage.
		panelManager.BringIn(infoPanel);
		infoText.Text = resourcesPage[id].text;
	}
}

/// <summary>
/// A plain data holder for one journal entry, a button label and its body text, filled once through
/// the constructor.
/// </summary>
public class JournalPage
{
	public string buttonTitle;
	public string text;
	
	public JournalPage(string inButtonTitle, string inText)
	{
		buttonTitle = inButtonTitle;
		text = inText;
	}
}
