/*
 * Shows a talk line each time its panel is enabled: about nine times in ten a random entry from
 * the lore list, otherwise a line saying no one was met. Awake fills the list once through
 * PopulateLore, so OnEnable relies on that having run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class TalkPanel : MonoBehaviour {

	/// <summary>
	/// Public and serialized, so any entries set in the inspector stay, and PopulateLore appends
	/// after them.
	/// </summary>
	public List<string> lore;
	public SpriteText talkText;
	
	void OnDestroy()
	{
		// Only the text reference is released; the lore list is kept.
		talkText = null;
	}
	
	void Awake()
	{
		// Must run before OnEnable reads the list, which needs at least one entry to pick from.
		PopulateLore();
	}
	
	// Display a random piece of lore or motivate the user to look for someone else
	void OnEnable()
	{
		// The float range includes both ends. Values above 1 out of 0–10 take the talk branch,
		// about 90% of the time, and the rest show the failure line.
		float temp = Random.Range(0f,10f);
		if(temp > 1f)
		{//Normal Talking
			// The integer overload excludes the upper bound, so every index from 0 to Count-1 can
			// be picked, each with equal chance.
			talkText.Text = lore[Random.Range(0,lore.Count)];
			// The Talk skull counts only successful conversations.
			SkullInfo.Instance.Increment(eSkull.Talk);
		}else
		{//Failed
			// The failure line replaces whatever was picked last time, and no skull is counted.
			talkText.Text = "You encounter no one.";
		}
	}
	
	/// <summary>
	/// Appends 38 entries in order. Calling it again adds a second copy of every entry, which
	/// doubles the list.
	/// </summary>
	public void PopulateLore()
	{
		// Each Add is one entry. Adjacent literals joined with + form a single paragraph that is
		// shown verbatim, with no line breaks added.
		lore.Add("You won't be able to go anywhere without fuel or car parts. It's best to try and look for someone " +
			"to trade with until you get what you need if you find yourself stranded. I always carry extra cause my " +
			"shit keeps breaking down and catching on fire.");
		
		// These early entries are written as advice about supplies, night travel, medkits and
		// trading. They are player-facing text only and change nothing in play.
		lore.Add("Zombies seem to get more active at night. We usually sleep for about 6 hours at night to make sure we " +
			"don't get attacked on the road. Driving around makes a lot of noise and attracts their attention.");
		
		lore.Add("As long as you have med kits, you should be able to survive most sickness. You will use them up " +
			"quickly so keep a keen eye on your supplies. Everyone has pretty much looted all the pharmacies so " +
			"they aren't easy to come by.");
		
		lore.Add("Better take extra medical supplies. Trade 'em to survivors for rations. " +
			"It's well worth hiring mercenaries at major cities. Expect to pay them! They're sharp traders, not easily cheated.");
		
		lore.Add("Did you hear the radio broadcast today? --They says some folk start for Safe Haven without carrying spare parts, " +
			"not even an extra battery. Must think they grow on trees! Hope they're lucky enough to find an abandoned car.");
		
		// Numbers inside the text are plain wording; nothing reads them back from the string.
		lore.Add("Some folks seem to think that twelve fuel cans are enough to get them to Safe Haven! Two cans will barely keep you " +
			"moving for half a day, and if one of them breaks or gets stolen, you won't be going anywhere. I wouldn't go anywhere with less than twenty cans.");
		
		lore.Add("I used to question the usefulness of having extra mufflers on hand. But without a muffler, the noise seems to immediately attract " +
			"large hordes in your direction. You may not think that would be a problem in a car --till you have to stop and piss.");
		
		lore.Add("If you run out of fuel or car parts, don't fret. You can probably spend a few hours trying to trade with others as they pass by.");
		
		// Apostrophes and double hyphens need no escaping in these literals; only a double quote
		// would.
		lore.Add("Did you know that if you stop to rest, you can usually overcome any sickness. Resting in a city usually makes you heal up a little faster.");
		
		//Everyday Lore
		lore.Add("Be careful you don't push your car too hard! Keep moving but at a fair pace. Can't keep driving too fast or " +
			"you'll end up with a broken down car. Without a car, you are as good as dead.");
		
		// Section comments such as the one above only group the source. Every entry lands in the
		// same list with the same chance of being picked.
		lore.Add("Have you ever noticed that there aren't any children zombies? I reckon the infection just kills them. Probably means their meat is still good to eat too.");
		
		//Reckless lore
		lore.Add("We can't afford mercenaries. We're making our car into a tank. We'll cover up the windows, shoot from the roof and drive " +
			"through the mass. Hope we can make it while the hoard is calm enough!");
		
		lore.Add("My father is very sick and we are resting here until he gets better. We have been pushing too hard and our " +
			"health has suffered. When my father is able to travel again, we will go at a slower pace.");
		
		lore.Add("My family couldn't scavenge enough food when we left. We have been eating very small rations since the " +
			"east coast. Because of that our health is poor. My sister has mountain fever, so we're stopped here for a while. " );
		
		// The entries on incapacitation and infection are display text as well; no code ties an
		// entry to those systems.
		lore.Add("Getting bit isn't the end for you. Some folk out there will kill anyone that's been scratched by one of them old zed heads.");
		
		lore.Add("Once someone in your party becomes incapacitated, they aren't dead yet. You can use a medkit to bring em back from the brink of death.");
		
		lore.Add("If one of your people becomes incapacitated, they will require extra food to keep them alive. We had to put my Pa down a few days back " +
			"on account of we didn't have the food to get by with him in tow.");
		
		lore.Add("Once you are infected, there ain't no cure. Your body wastes away. You can fight it, go chasing after those rumors of cures in the west -- " +
			"But I for one don't think it's worth the risk to the rest of my family. They know to put me down if I get bit.");
		
		lore.Add("Once an infected person becomes incapacited, it's only a matter of time before they turn. Normally, you would just shoot em or leave em behind. But I hear " +
			"there are some nutjobs in Safe Haven that pay out the ear for half dead infected.");
		
		//Personal Comments
		lore.Add("Marla's real anxious to take a hot shower again.");
		
		lore.Add("We've had enough! Pesky flies all day and mosquitoes all night! It's either the baking sun or oceans of the dead--and " +
			"sometimes both. I'm always worry'n over roamers sneaking up me me when I take a piss--haven't seen any in a while, but still a worry.");
		
		lore.Add("There are lots of terms for the walking dead out there. Roamers, Biters, Deads, Greens, Shamblers, Zeds, Zs, Wiskey Deltas, " +
			"them, those things, Rots, the unclean, Zack, ghouls, dead heads, the living impaired and my personal favorite; those fuckers.");
	    
		lore.Add("The Brotherhood are the mortal enemies of the Military. I would " +
			"not hesitate to kill any of the Brotherhood I met. But I have never killed a government man. All I ask from the military is to leave me alone, and to leave my family alone.");
		
		lore.Add("Be warned, stranger. Don't dig a water hole! Drink only river water. Salty as the river is--it's better than an infection. " +
			"We buried my husband last week. Could use some help with this grave for my kids, if you can spare the time.");
		
		lore.Add("No butter or cheese or ice cream since electricity went out! Bless me, I don't think I can do without the comforts of the modern age for much longer.");
		
		lore.Add("When the infection first hit, everyone was in a panic, looting and killing each other. Now they roam the roads, chasing vague rumors " +
			"and hopeless dreams. The roads are blocked with those who failed before them.");
		
		lore.Add("My family got nuked by the government back when the outbreak first started. I know they say there was no hope for them but I can't imagine " +
			"holding out for that long only to be killed by the people sworn to protect you.");
		
		lore.Add("I don't know who is issuing these commands to let the nukes loose. Probably some fat cat safe in a bunker somewhere, while we run from safe zone to safe zone, dealing with the nuclear fallout. " +
			"At least they have the courtesy to warn us.");
		
		lore.Add("One child was eaten by my husband when we had just started off for Safe Haven. Now I travel alone with my five children. The eldest, Caleb, " +
			"is eleven. I fear he'll be the man of the family before he hits puberty.");
		
		// Mentions of the jobs board, pace and rations are text only; no entry links to those
		// screens.
		lore.Add("A great way to earn supplies is to look at the jobs board in towns. But be careful of those suicide missions. They don't call em that for nothing.");
		
		lore.Add("I don't know how we keep breaking our legs in this damn car. Does that happen to you?");
		
		lore.Add("I kept telling my boy not to stick his elbow out the window. Well, he learned his lesson when we had to put down his buddy for doing the same thing. " +
			"She got bit by a roamer.");
		
		lore.Add("Don't forget to set your pace and rations to a reasonable amount. Don't push yourself too hard stranger.");
		
		lore.Add("I don't know what's up with the animals. I never find them when I go hunting but sometimes I think I see dogs or something in the distance... behaving oddly.");
		
		// Entries in this last group are questions and anecdotes rather than advice, and they
		// carry no extra weight in the pick.
		lore.Add("I'm not sure what caused all this. If it were a virus... how did it spead so fast and why are we immune? Are we... immune?");
		
		lore.Add("I've seen this plague spread through bites... but what about all those empty graves out there? I don't think they were bit. Just what are we dealing with here?");
		
		lore.Add("I ran into this giant zombified bear thing. I kept shooting at it but I could only slow it down. It wouldn't die. I was luckly to get out of there alive.");
		
		// The order of the Adds does not affect display, since OnEnable picks uniformly.
		lore.Add("These controls suck!");
	}
	
}
