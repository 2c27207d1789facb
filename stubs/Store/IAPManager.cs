// Stand-in for the native in-app purchase plugin (IAPManager). The game learns a purchase's result the way the native side tells it:
// a UnitySendMessage to the GameManager object, whose GameManager.ProductPurchased(string) / ProductFailedPurchase(string) pass the
// product id ("Endless", the EProductNames name) on to IAPIntegration. Here that message is sent at once, by name, to every component
// of the active object named "GameManager".
// No store is reachable, so every purchase fails (unpaid). Only a test may set TestAnswersPaid to have purchases succeed.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public static class IAPManager
{
	public enum EProductNames
	{
		Endless = 0,
		IAP_Endless = Endless
	}

	public static bool TestAnswersPaid;

	public static void BuyProduct(EProductNames product)
	{
		string id = product == EProductNames.Endless ? "Endless" : product.ToString();
		string message = TestAnswersPaid ? "ProductPurchased" : "ProductFailedPurchase";
		Debug.Log("IAPManager: buying " + id + " -> " + message);
		GameObject target = GameObject.Find("GameManager");
		if (target == null)
		{
			Debug.LogError("IAPManager: no GameManager object to send " + message + " to");
			return;
		}
		foreach (Component c in target.GetComponents<Component>())
		{
			MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(string) }, null);
			if (method == null)
				continue;
			try
			{
				method.Invoke(c, new object[] { id });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
