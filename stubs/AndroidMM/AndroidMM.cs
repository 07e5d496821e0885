// Stand-in for the carrier billing SDK's Unity bridge (AndroidMM): orders are logged and always answered
// "<productId>|0" (not paid) on the next frame; OutMsg is the phone's toast, logged and kept.
using System.Collections.Generic;
using UnityEngine;

public static class AndroidMM
{
	// The running totals the game keeps on the SDK class (ShopManager loads them from PlayerPrefs and
	// adds the gold of a paid order to fMoney).
	public static float fHP;
	public static float fMoney;

	public static List<string> Orders = new List<string>();     // product ids, in order
	public static List<string> Messages = new List<string>();   // toast texts, in order

	public static void initSDK(string appId, string appKey)
	{
		Debug.Log("AndroidMM.initSDK");
	}

	// Orders productId; the answer "<productId>|0" goes to objectName's method at the next frame.
	public static void OrderSDK(string productId, string objectName, string method)
	{
		Orders.Add(productId);
		string answer = productId + "|0";
		EngineHost.Post(() =>
		{
			GameObject go = GameObject.Find(objectName);
			if (go != null) go.SendMessage(method, answer);
			else Debug.Log("AndroidMM: no object " + objectName + " for the answer " + answer);
		});
	}

	public static void OutMsg(string text)
	{
		Messages.Add(text);
		Debug.Log("AndroidMM.OutMsg: " + text);
	}
}
