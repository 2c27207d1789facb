using UnityEngine;

// the popup shown while the store handles a purchase
public class StorePopupPrompt : MonoBehaviour
{
	public void Cancel()
	{
		gameObject.SetActiveRecursively(false);
	}
}
