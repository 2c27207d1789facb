/*
 * Serializable data classes: a header holding a requirements string, and an entry with an ID, text
 * and two string lists of choices and choice events.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class POIHeader
{
	public string requirements;

	// Constructor
	public POIHeader()
	{
	}
}

[Serializable]
public class POI
{
	public string ID;
	public string text;
	public List<string> choice;
	public List<string> choiceEvent;

	// Constructor
	public POI()
	{
		// Both lists start empty rather than null, so entries can be appended without a null
		// check.
		choice = new List<string>();	
		choiceEvent = new List<string>();
	}
}
