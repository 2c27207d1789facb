using UnityEngine;

// hands the store's answers (sent to GameManager) on to the game
public static class IAPIntegration
{
	public static void ProductPurchased(string Product)
	{
		IAPManager.EProductNames product;
		if (System.Enum.TryParse(Product, out product))
			Stats.AwardPurchase(product);
		else
			Debug.LogError("Unknown product purchased: " + Product);
	}
	
	public static void ProductFailedPurchase(string Product)
	{
		if (Extras.Instance != null && Extras.Instance.storePopup != null)
			Extras.Instance.storePopup.GetComponent<StorePopupPrompt>().Cancel();
		if (TitlePanel.Instance != null && TitlePanel.Instance.storePopup != null)
			TitlePanel.Instance.storePopup.GetComponent<StorePopupPrompt>().Cancel();
	}
	
	// without a store the expansion cannot be bought, so its button is turned off unless it is owned already
	public static void IAPIsSupported(string IsSupported)
	{
		bool bSupported;
		if (bool.TryParse(IsSupported, out bSupported) && !bSupported && !Stats.bOwnsEndlessExpansion && TitlePanel.Instance != null)
			TitlePanel.Instance.EndlessButton.controlIsEnabled = false;
	}
}
