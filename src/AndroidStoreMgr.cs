/*
 * Links the game to Android payment SDKs chosen by SIM type through AndroidJavaClass calls. Awake
 * reads app credentials from BuildCfg and takes the SDK wrapper objects from static fields of the
 * player activity class. Start sends a SIM-type query, and a coroutine waits until SetSimType
 * records the answer and sets BuildCfg.HasInitStore. It then initialises the SDK matching
 * BuildCfg.mPayType and loads that SDK's product tables from a JSON resource into BuildCfg.
 * Purchases go out through BuyProduct or the m_ helpers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using KyleMiniJSON;	
using System.Collections;

public class AndroidStoreMgr : MonoBehaviour {

	public static AndroidStoreMgr Instance;
	/// <summary>
	/// Cleared when the SIM query is sent and set again once SetSimType receives an answer.
	/// </summary>
	public bool CanMakePurchanse= false;	
	
    string[] Products_Id = new string[]{
		"1111","22222"
	};
	
    string AppId = string.Empty;
    string AppKey = string.Empty;
	
	AndroidJavaObject mMainActivity;
	AndroidJavaObject mUnipayActivity;
	AndroidJavaObject mYdmmActivity;
	AndroidJavaObject mEGameActivity;
	AndroidJavaClass JC;
	
	void Awake()
	{
		Instance = this;
		AppId = BuildCfg.AppId;
		AppKey = BuildCfg.AppKey;

		using (JC = new AndroidJavaClass("com.dravivia.ailaoyu.CustomUnityPlayerActivity"))
		{
			mEGameActivity = JC.GetStatic < AndroidJavaObject >("mEpay");
			mUnipayActivity = JC.GetStatic < AndroidJavaObject >("mUnicomPay");
			mYdmmActivity = JC.GetStatic < AndroidJavaObject >("payWrapperMM");
			mEGameActivity = JC.GetStatic < AndroidJavaObject >("mEpay");
		}
	}
	
	/// <summary>
	/// Parses a JSON reply; when "status" is "suc" it returns info.data as an integer, otherwise
	/// -1. Example: {"status":"suc","info":{"data":"1"}} gives 1. A missing key or non-numeric data
	/// throws instead of returning -1.
	/// </summary>
	int ReadJsonFromWebResultData(string Info)
	{
		Dictionary <string , object> RootInfo = Json.Deserialize(Info) as Dictionary<string, object>;
		if(RootInfo["status"].ToString() == "suc")
		{
			Dictionary<string , object> info = RootInfo["info"] as Dictionary<string , object>;
			int IsYDMM = int.Parse(info["data"].ToString());
			return IsYDMM;
		}
		else
		{
			return -1;
		}
	}
	
	#region SIM Method
	/// <summary>
	/// The answer is not returned here; it arrives later through SetSimType.
	/// </summary>
	void GetSiMType()
	{
			mEGameActivity.Call("checkWhatsTheSIMType");
			CanMakePurchanse = false;
			Debug.LogError("GetSIM------");
	}
	#endregion
	
	void InitStore()
	{
		// When HasInitStore is already true, neither the query nor the waiting coroutine runs
		// again.
		if(!BuildCfg.HasInitStore)
		{
			GetSiMType();
			StartCoroutine("WaitForFetchSIMType");
		}
	}
	
	IEnumerator WaitForFetchSIMType()
	{
		// yield return 1 waits one frame per pass, so this polls every frame until SetSimType sets
		// HasInitStore.
		while(!BuildCfg.HasInitStore)
		{
			yield return 1;
		}

		// NOSIM and SIMNOTSUPPORT also end the wait but have no case here, so for them only
		// InitProducts runs.
		switch(BuildCfg.mPayType)
		{
			case SIMTYPE.YDMM:InitYDMM();break;
			case SIMTYPE.UNIPAY:InitUnipay();break;
			case SIMTYPE.EGAMEPAY:InitEGame();break;
		}
		
		InitProducts();
	}
	
	void InitChannel()
	{
		; 
	}
	
	void InitYDMM()
	{
		// UNIPAY and DX packages skip this SDK's initialisation even when the SIM type selects it.
		if(BuildCfg.mPackgeType == PackgeType.UNIPAY || BuildCfg.mPackgeType == PackgeType.DX)
		{
			return;
		}
	mYdmmActivity.Call("Unity_Init",AppId,AppKey);
			Debug.LogError("--------------YDMM");
	}
	
	void InitUnipay()
	{
		mUnipayActivity.Call("Unity_Init",BuildCfg.UnipayAppId,BuildCfg.UnipayCPCODE,BuildCfg.UnipayCPID);
		Debug.LogError("----------------------Unipay");
	}
	
	void InitEGame()
	{
		Debug.LogError("----------------------Egame");
	}

	void Start()
	{
		InitStore();
	}
	
	#region M_CALL
	/// <summary>
	/// For UNIPAY (LT) and DX packages the unable-to-buy dialog is shown and no order is placed.
	/// </summary>
	void m_BuyProduct(string PID , int num)
	{
		// Both branches use the same payWrapperMM static field, and the PID is logged only when an
		// order is placed, since the other branch returns first.
		if(BuildCfg.mPackgeType == PackgeType.UNIPAY || BuildCfg.mPackgeType == PackgeType.DX)
		{
			using (AndroidJavaClass JC = new AndroidJavaClass("com.dravivia.ailaoyu.CustomUnityPlayerActivity"))
			{
				using (AndroidJavaObject ep = JC.GetStatic<AndroidJavaObject>("payWrapperMM"))
				{
					ep.Call("Unity_ShowUnableBuy");
					return;
				}
			}
		}
		else
		{
			using (AndroidJavaClass JC = new AndroidJavaClass("com.dravivia.ailaoyu.CustomUnityPlayerActivity"))
			{
				using (AndroidJavaObject ep = JC.GetStatic<AndroidJavaObject>("payWrapperMM"))
				{
					ep.Call("Unity_Order", PID);
				}
			}
			
		}
		
		PersonalLog.LogError("PID = " + PID);
	}
	
	/// <summary>
	/// Passes product id, name and price straight to the Unipay wrapper fetched in Awake.
	/// </summary>
	void m_BuyProductUnipay(string PID , string Name , string price)
	{
		mUnipayActivity.Call("Unity_Order",PID , Name , price);
	}
	
	void m_BuyEgamePay(string Alies)
	{
		// For UNIPAY packages a failure message goes to the mEpay wrapper and no order is placed.
		if(BuildCfg.mPackgeType == PackgeType.UNIPAY)
		{
			ShowPurchaseFailedInfo("非联通卡");
			return;
		}
		
		using (AndroidJavaClass JC = new AndroidJavaClass("com.dravivia.ailaoyu.CustomUnityPlayerActivity"))
		{
			using (AndroidJavaObject ep = JC.GetStatic<AndroidJavaObject>("mEpay"))
			{
				ep.Call("Unity_Order", Alies);
			}
		}
	}
	
	void ShowPurchaseFailedInfo(string Info)
	{
		Debug.LogError("34354564657567687");
		using (AndroidJavaClass JC = new AndroidJavaClass("com.dravivia.ailaoyu.CustomUnityPlayerActivity"))
		{
			using (AndroidJavaObject ep = JC.GetStatic<AndroidJavaObject>("mEpay"))
			{
				Debug.LogError("Info" + Info);
				ep.Call("SetFaildInfo", Info);
			}
		}
	}
	#endregion
	#region MScall
	
	/// <summary>
	/// Converts the numeric string to SIMTYPE by integer value and throws on non-numeric text. A
	/// value outside the five checked below leaves HasInitStore unset, so WaitForFetchSIMType keeps
	/// polling.
	/// </summary>
	public void SetSimType(string simtype)
	{
		BuildCfg.mPayType = (SIMTYPE)(int.Parse(simtype));

		Debug.LogError("mPaytype===" + BuildCfg.mPayType);
		CanMakePurchanse = true;

		if(BuildCfg.mPayType == SIMTYPE.EGAMEPAY || BuildCfg.mPayType == SIMTYPE.UNIPAY || BuildCfg.mPayType == SIMTYPE.YDMM || BuildCfg.mPayType == SIMTYPE.NOSIM ||	BuildCfg.mPayType == SIMTYPE.SIMNOTSUPPORT)
		{
			BuildCfg.HasInitStore = true;
		}						
	}
	
	#endregion

	/// <summary>
	/// Each Products value maps to a fixed code from "001" to "011" for AndroidMM.OrderSDK; a value
	/// with no case orders nothing.
	/// </summary>
	public void BuyProduct(Products m_Product, int num)
	{
		string PID = string.Empty;
		string Name = string.Empty;
		
		switch(m_Product)
		{
		case Products.FishingGiftBag:
			AndroidMM.OrderSDK("001", "PayWrapper_mm_Handler", "OnBillingResult");
			break;
		case Products.FishNetGiftBag:
			AndroidMM.OrderSDK("002", "PayWrapper_mm_Handler", "OnBillingResult");
			break;
		case Products.Gold1GiftBag:
			AndroidMM.OrderSDK("003", "PayWrapper_mm_Handler", "OnBillingResult");
			break;
		case Products.Gold2GiftBag:
			AndroidMM.OrderSDK("004", "PayWrapper_mm_Handler", "OnBillingResult");
			break;
		case Products.Gold3GiftBag:
			AndroidMM.OrderSDK("005", "PayWrapper_mm_Handler", "OnBillingResult");
			break;
		case Products.Gold4GiftBag:
			AndroidMM.OrderSDK("006", "PayWrapper_mm_Handler", "OnBillingResult");
			break;
		case Products.HappyGiftBag:
			AndroidMM.OrderSDK("007", "PayWrapper_mm_Handler", "OnBillingResult");
			break;
		case Products.OverBalanceGiftBag:
			AndroidMM.OrderSDK("008", "PayWrapper_mm_Handler", "OnBillingResult");
			break;
		case Products.ToolGiftBag:
			AndroidMM.OrderSDK("009", "PayWrapper_mm_Handler", "OnBillingResult");
			break;
		case Products.UnlockSceneGiftBag:
			AndroidMM.OrderSDK("010", "PayWrapper_mm_Handler", "OnBillingResult");
			break;
		case Products.Gold5GiftBag:
			AndroidMM.OrderSDK("011", "PayWrapper_mm_Handler", "OnBillingResult");
			break;
		}
		
		Debug.LogError(" Buy Prodycut Name = " + Name + "mPayeType = " );
	}

    void InitProducts()
    {
		// Reads Resources/Json/Products, whose "Product" object holds one table per pay type keyed
		// by the SIMTYPE name; UNIPAY also reads tables with "_PNAME" and "_PRICE" appended to
		// that name.
		TextAsset Jsonfile = (TextAsset)Resources.Load("Json/Products");
		string Str = Jsonfile.ToString();
        Dictionary<string, object> ProductTypes = Json.Deserialize(Str) as Dictionary<string, object>;
		Dictionary<string , object> Products = ProductTypes["Product"] as Dictionary<string , object>;
			Debug.LogError("Type = " + BuildCfg.mPayType);
		
		switch(BuildCfg.mPayType)
		{
			case SIMTYPE.EGAMEPAY:
				// Each case clears the old table and replaces it with the parsed one, and a
				// missing key throws; pay types without a case leave BuildCfg's tables unchanged.
				BuildCfg.mEgamePayDict.Clear();
				BuildCfg.mEgamePayDict = Products[BuildCfg.mPayType.ToString()] as Dictionary<string , object>;
				break;
			case SIMTYPE.UNIPAY:
				BuildCfg.mUnipayDict.Clear();
				BuildCfg.mUnipayNameDict.Clear();
				BuildCfg.mUnipayPriceDict.Clear();
				BuildCfg.mUnipayDict = Products[BuildCfg.mPayType.ToString()] as Dictionary<string , object>;
				BuildCfg.mUnipayNameDict = Products[BuildCfg.mPayType.ToString() + "_PNAME"] as Dictionary<string , object>;
				BuildCfg.mUnipayPriceDict = Products[BuildCfg.mPayType.ToString() + "_PRICE"] as Dictionary<string , object>;
				break;
			case SIMTYPE.YDMM:
				BuildCfg.mYDMMDict.Clear();
				BuildCfg.mYDMMDict = Products[BuildCfg.mPayType.ToString()] as Dictionary<string , object>;
				Debug.LogError("mYDMMDICT = " + BuildCfg.mYDMMDict.Count);
				break;
			default:
				
				break;
		}
    }
}
