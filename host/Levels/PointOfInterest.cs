// The PointOfInterest scene: PointOfInterest with its scroll list and the prefabs it fills it with (the story text, a choice button
// that ResizeButton adds to the list, the garlands) over POIinfo's table.
using UnityEngine;

public static partial class Levels
{
	static partial void PointOfInterest()
	{
		Make.Camera();
		NeedCore();
		global::PointOfInterest poi = Make.Add<global::PointOfInterest>("PointOfInterest");
		Make.Add<UIScrollList>("List", poi.gameObject);
		poi.poiText = Make.Prefab("POIText");
		poi.poiText.AddComponent<UIListItemContainer>();
		Make.Text("Text", poi.poiText);
		poi.poiChoice = Make.Prefab("POIChoice");
		poi.poiChoice.AddComponent<UIListItemContainer>();
		Make.Button<BTButton>("Choice", poi.poiChoice, "", null, null).gameObject.AddComponent<ResizeButton>();
		poi.topGarland = Make.Prefab("TopGarland");
		poi.topGarland.AddComponent<PackedSprite>().height = 40;
		poi.bottomGarland = Make.Prefab("BottomGarland");
		poi.bottomGarland.AddComponent<PackedSprite>().height = 40;
		poi.scrollWarning = Make.Text("ScrollWarning", poi.gameObject, "Scroll down").gameObject;
	}
}
