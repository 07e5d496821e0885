/*
 * Turns purchase callbacks into in-game rewards: each entry point decodes an item code from the
 * callback string and calls one of the buy_…_Success methods. Those methods add gold or item
 * counters through DataBinding, mark a pai slot as owned, ask scene objects such as StatusRight,
 * StoreControl or PaiList to refresh by SendMessage, and show a text through StoreSuccessHint.
 * Handler_PaySucceed picks the decoder by BuildCfg.mPayType, while OnBillingResult parses its own
 * code|status format and is the only path to buy_Gold5GiftBag_Success. Unknown codes match no case
 * and grant nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class sample_pay_mm : MonoBehaviour
{
	static Dictionary<String, int> itemCountMap;
	static Dictionary<String, int> itemCountMap2;
	static Dictionary<String, int> itemCountMap3;
	
	
			
    /// <summary>
    /// Indexed by slot number minus two, so NetName[0] names the reward for key pai2 and NetName[5]
    /// the one for pai7; Start must fill it before any net reward builds its message.
    /// </summary>
    string[] NetName = new string[6];

    // Use this for initialization
    void Start()
    {
        NetName[0] = "绿蛙网";
        NetName[1] = "宝石网";
        NetName[2] = "萌熊网";
        NetName[3] = "金星网";
        NetName[4] = "天使网";
        NetName[5] = "恶魔王";
    }

    /// <summary>
    /// Logs the raw string, then routes it to the decoder matching BuildCfg.mPayType; any other pay
    /// type is only logged.
    /// </summary>
    void Handler_PaySucceed(string info)
    {
        PersonalLog.LogError("Unity Store Handle Info |" + info);
        
        switch (BuildCfg.mPayType)
        {
            case SIMTYPE.EGAMEPAY:
                HandleEgamePaySuccess(info);
                break;
            case SIMTYPE.UNIPAY:
                HandleUnipaySuccess(info);
                break;

            case SIMTYPE.YDMM:
                handleYDMMPurchaseSuccess(info);
                break;
        }
    }

    void OnBillingResult(string result){
       
        
        // back wraps a code in square brackets, so each check below accepts both 003 and [003] as
        // the same item.
        string back = "[{0}]";

        // Expects at least two fields, infos[0] the item code and infos[1] the status, and only
        // status 1 grants anything. Example: 005|1 reaches buy_Gold3GiftBag_Success, while 005|0
        // does nothing.
        string[] infos = result.Split(new char[]{'|'});
        
        if("1" == infos[1])
        {
            // The checks are separate ifs, but infos[0] is a single string, so at most one of them
            // matches.
            if (infos[0].Equals("001") || infos[0].Equals(string.Format(back, "001")))
            {
                buy_FishingGiftBag_Success();
            }
            if (infos[0].Equals("002") || infos[0].Equals(string.Format(back, "002")))
            {
                buy_FishNetGiftBag_Success();
            }
            if (infos[0].Equals("003") || infos[0].Equals(string.Format(back, "003")))
            {
                buy_Gold1GiftBag_Success();
            }
            if (infos[0].Equals("004") || infos[0].Equals(string.Format(back, "004")))
            {
                buy_Gold2GiftBag_Success();
            }
            if (infos[0].Equals("005") || infos[0].Equals(string.Format(back, "005")))
            {
                buy_Gold3GiftBag_Success();
            }
            if (infos[0].Equals("006") || infos[0].Equals(string.Format(back, "006")))
            {
                buy_Gold4GiftBag_Success();
            }
            if (infos[0].Equals("007") || infos[0].Equals(string.Format(back, "007")))
            {
                buy_HappyGiftBag_Success();
            }
            if (infos[0].Equals("008") || infos[0].Equals(string.Format(back, "008")))
            {
                OverBalanceGiftBag_Success();
            }
            if (infos[0].Equals("009") || infos[0].Equals(string.Format(back, "009")))
            {
                buy_ToolGiftBag_Success();
            }
            if (infos[0].Equals("010") || infos[0].Equals(string.Format(back, "010")))
            {
                buy_UnlockSceneGiftBag_Success();
            }
            if (infos[0].Equals("011") || infos[0].Equals(string.Format(back, "011")))
            {
                buy_Gold5GiftBag_Success();
            }

        }
		
	}

    /// <summary>
    /// Matches the whole info string exactly, with no trimming, and none of its cases reaches
    /// buy_Gold5GiftBag_Success.
    /// </summary>
    private void HandleEgamePaySuccess(string info)
    {
        switch (info)
		{
			case "139790":
				buy_ToolGiftBag_Success();
				break;
			case "139791":
				buy_FishingGiftBag_Success();
				break;
			case "139792":
				OverBalanceGiftBag_Success();
				break;
			case "139793":
				buy_HappyGiftBag_Success();
				break;
			case "139794":
				buy_FishNetGiftBag_Success();
				break;
			case "139795":
				buy_Gold1GiftBag_Success();
				break;
			case "139796":
				buy_Gold2GiftBag_Success();
				break;
			case "139797":
				buy_Gold3GiftBag_Success();
				break;
			case "139798":
				buy_Gold4GiftBag_Success();
				 break;
			case "139799":
				 buy_UnlockSceneGiftBag_Success();
				 break;
		}
    }

    private void HandleUnipaySuccess(string info)
    {
        // Keeps only the last 12 characters, so any prefix before the code is ignored; info
        // shorter than 12 characters makes Substring throw ArgumentOutOfRangeException.
        info = info.Substring(info.Length - 12);
        switch (info)
        {
            case "140410031998":
                buy_ToolGiftBag_Success();
                break;
            case "140410031999":
                buy_FishingGiftBag_Success();
                break;
            case "140410032000":
                OverBalanceGiftBag_Success();
                break;
            case "140410032001":
                buy_HappyGiftBag_Success();
                break;
            case "140410032002":
                buy_FishNetGiftBag_Success();
                break;
            case "140410032003":
                buy_Gold1GiftBag_Success();
                break;
            case "140410032004":
                buy_Gold2GiftBag_Success();
                break;
            case "140410032005":
                buy_Gold3GiftBag_Success();
                break;
            case "140410032006":
                buy_Gold4GiftBag_Success();
                break;
            case "140410032007":
                buy_UnlockSceneGiftBag_Success();
                break;
        }
    }

    private void OnGUI()
    {
    }

    private void handleYDMMPurchaseSuccess(string result)
    {
     
        // Keeps only the last 14 characters before matching; a result shorter than 14 characters
        // makes Substring throw ArgumentOutOfRangeException.
        result = result.Substring(result.Length - 14);

        switch (result)
        {
            case "30000824539001":
                buy_ToolGiftBag_Success();
                break;
            case "30000824539002":
                buy_FishingGiftBag_Success();
                break;
            case "30000824539003":
                OverBalanceGiftBag_Success();
                break;
            case "30000824539004":
                buy_HappyGiftBag_Success();
                break;
            case "30000824539005":
                buy_FishNetGiftBag_Success();
                break;
            case "30000824539006":
                buy_Gold1GiftBag_Success();
                break;
            case "30000824539007":
                buy_Gold2GiftBag_Success();
                break;
            case "30000824539008":
                buy_Gold3GiftBag_Success();
                break;
            case "30000824539009":
                buy_Gold4GiftBag_Success();
                break;
            case "30000824539010":
                buy_UnlockSceneGiftBag_Success();
                break;
        }
    }
	
	/// <summary>
	/// Grants 5 of each of the counters jn_slow, jn_morefish and jn_moregold after closing the
	/// daily bonus and net tool panels, when those singletons exist.
	/// </summary>
	void buy_ToolGiftBag_Success() {
	
        if (DailyBonusMger.Instance != null)
        {
            DailyBonusMger.Instance.HideDailyBonusUi();
        }

        //强退道具界面
        if (NetToolsMgr.Instance != null)
        {
            NetToolsMgr.Instance.Qiut();
        }

		// The three read, add and write steps are independent; the StoreControl refresh comes
		// after them so the store shows the new counts.
		int a=DataBinding.GetInt("jn_slow");
		a+=5;
		DataBinding.SetInt("jn_slow",a);
		int b=DataBinding.GetInt("jn_morefish");
		b+=5;
		DataBinding.SetInt("jn_morefish",b);
		int c=DataBinding.GetInt("jn_moregold");
		c+=5;
		DataBinding.SetInt("jn_moregold",c);
		// GameObject.Find returns null when no active object has that name, so the refresh is
		// skipped when no StoreControl exists.
		GameObject s = GameObject.Find("StoreControl");
		if(s) {
			s.SendMessage("RefreshUi");
		}
		
		string msg="获得：5*沙漏 5*金鱼像 5*祝福";
		
		StoreSuccessHint.Instance.ShowInfo(msg);
	}
	/// <summary>
	/// Grants 3 of each counter plus 4000 gold, refreshing the store and the StatusRight gold
	/// display separately.
	/// </summary>
	void buy_FishingGiftBag_Success() {
	
        if (DailyBonusMger.Instance)
        {
            DailyBonusMger.Instance.HideDailyBonusUi();
        }
        //====gift道具x3
		int a=DataBinding.GetInt("jn_slow");
		a+=3;
		DataBinding.SetInt("jn_slow",a);
		int b=DataBinding.GetInt("jn_morefish");
		b+=3;
		DataBinding.SetInt("jn_morefish",b);
		int c=DataBinding.GetInt("jn_moregold");
		c+=3;
		DataBinding.SetInt("jn_moregold",c);
		GameObject s = GameObject.Find("StoreControl");
		if(s) {
			s.SendMessage("RefreshUi");
		}
		//===========送金币
		int gold=DataBinding.GetInt("gold");
		int dif=4000;//gift金币数
		gold=gold+dif;
		DataBinding.SetInt("gold",gold);
		GameObject status = GameObject.Find("StatusRight");
		if(status) {
			status.SendMessage("RefreshGold");
		}
		
		// With 3 items and dif 4000, the message lists 3 of each counter and 4000 gold.
		string s3=3.ToString();//gift道具数量
		string msg="获得："+s3+"*沙漏 "+s3+"*金鱼像 "+s3+"*祝福"+"  和 "+dif.ToString()+"金币";
		
		StoreSuccessHint.Instance.ShowInfo(msg);
	}
	
	/// <summary>
	/// Grants 3 of each counter and the first unowned net slot, and the message names that net from
	/// NetName.
	/// </summary>
	void OverBalanceGiftBag_Success() {
	
        // index starts at 0 and keeps that value when no slot is free, so the message then names
        // NetName[0] even though no slot was set.
        int index = 0;
        if (DailyBonusMger.Instance)
        {
            DailyBonusMger.Instance.HideDailyBonusUi();
        }
        //===给道具3
		int a=DataBinding.GetInt("jn_slow");
		a+=3;
		DataBinding.SetInt("jn_slow",a);
		int b=DataBinding.GetInt("jn_morefish");
		b+=3;
		DataBinding.SetInt("jn_morefish",b);
		int c=DataBinding.GetInt("jn_moregold");
		c+=3;
		DataBinding.SetInt("jn_moregold",c);
		GameObject s = GameObject.Find("StoreControl");
		if(s) {
			s.SendMessage("RefreshUi");
		}
        // Scans pai2 to pai7 in order and marks the first one not equal to 1 as owned. Example:
        // pai2 and pai3 are 1 and pai4 is 0, so pai4 becomes 1 and index is 2.
        for (int i = 2; i <= 7; i++)
        {
            if (DataBinding.GetInt("pai" + i) !=1)
            {
                index = i - 2;
                DataBinding.SetInt("pai"+i,1);
                GameObject paiList = GameObject.Find("PaiList");
                if (paiList){ 
			        // DontRequireReceiver lets this call pass silently if PaiList has no SortPai
			        // method.
			        paiList.SendMessage("SortPai",SendMessageOptions.DontRequireReceiver);
		        }
                 break;
            }
        }
		string s3=3.ToString();
		string msg="获得："+s3+"*沙漏 "+s3+"*金鱼像 "+s3+"*祝福"+"  和 "+NetName[index]+"一只！";
		
		StoreSuccessHint.Instance.ShowInfo(msg);
	}
	
	void buy_HappyGiftBag_Success() {

        if (DailyBonusMger.Instance)
        {
            DailyBonusMger.Instance.HideDailyBonusUi();
        }

        // Random.Range with ints excludes the upper bound, so roll is 1 to 100 and the three
        // branches below are disjoint: 1 to 2 (2 in 100) give a net, 3 to 40 (38 in 100) give
        // items, and 41 to 100 (60 in 100) give gold.
        int roll=UnityEngine.Random.Range(1, 101);
        int index = 0;
        if (roll <= 2)//快乐大礼包1
        {
            for (int i = 2; i <= 7; i++)
            {
                if (DataBinding.GetInt("pai" + i) != 1)
                {
                    index = i - 2;
                    DataBinding.SetInt("pai"+i, 1);
                    GameObject paiList = GameObject.Find("PaiList");

                    if (paiList) { 
			            paiList.SendMessage("SortPai",SendMessageOptions.DontRequireReceiver);
		            }
                    break;
                }
            }
		    // Uses the same scan as OverBalanceGiftBag_Success, so if all six slots are owned the
		    // message still names NetName[0].
		    string msg="获得:"+NetName[index]+"一只！";
		    
		    StoreSuccessHint.Instance.ShowInfo(msg);
        }
        if (roll <= 40 && roll >= 3)//快乐大礼包2
        {
            // bonusCount is 1 to 3 and is added equally to all three counters.
            int bonusCount=UnityEngine.Random.Range(1, 4);
            int a = DataBinding.GetInt("jn_slow");
            a += bonusCount;
            DataBinding.SetInt("jn_slow", a);
            int b = DataBinding.GetInt("jn_morefish");
            b += bonusCount;
            DataBinding.SetInt("jn_morefish", b);
            int c = DataBinding.GetInt("jn_moregold");
            c += bonusCount;
            DataBinding.SetInt("jn_moregold", c);

            GameObject s = GameObject.Find("StoreControl");
            if (s)
            {
                s.SendMessage("RefreshUi");
            }
            string msg="获得:"+bonusCount+"*沙漏 "+bonusCount+"*金鱼像 "+bonusCount+"*祝福";
		    
		    StoreSuccessHint.Instance.ShowInfo(msg);
        }
        if (roll >= 41)//快乐大礼包3
        {
            // bonusGold is 3000 to 6000 inclusive, since the upper bound 6001 is excluded.
            int bonusGold=UnityEngine.Random.Range(3000, 6001);
            int gold = DataBinding.GetInt("gold");
            gold = gold + bonusGold;
            DataBinding.SetInt("gold", gold);
            GameObject status = GameObject.Find("StatusRight");
            if (status) { 
			    status.SendMessage("RefreshGold");
		    }
			
			string msg="获得:"+bonusGold.ToString()+"金币";
		    
		    StoreSuccessHint.Instance.ShowInfo(msg);
        }
	}
	/// <summary>
	/// Grants only the first unowned net slot, with the same scan and index fallback as
	/// OverBalanceGiftBag_Success, and does not close the daily bonus panel.
	/// </summary>
	void buy_FishNetGiftBag_Success() {
        int index = 0;
        for (int i = 2; i <=7; i++)
        {
            if (DataBinding.GetInt("pai" + i) !=1)
            {
                index = i- 2;
                DataBinding.SetInt("pai"+i, 1);
                GameObject paiList = GameObject.Find("PaiList");
                   if (paiList){ 
			            paiList.SendMessage("SortPai",SendMessageOptions.DontRequireReceiver);
		            }
                 break;
            }
        }
				
        string msg = "获得：" + NetName[index] + "一只";
		
		StoreSuccessHint.Instance.ShowInfo(msg);
	}
	/// <summary>
	/// The four fixed gold bags differ only in dif (4000, 9000, 14000, 21000) and a message that
	/// repeats the amount literally, so changing dif alone leaves the message stating the old
	/// amount.
	/// </summary>
	void buy_Gold1GiftBag_Success() {
		int gold=DataBinding.GetInt("gold");
		int dif=4000;
		gold=gold+dif;
		DataBinding.SetInt("gold",gold);
		GameObject status = GameObject.Find("StatusRight");
		if(status) {
			status.SendMessage("RefreshGold");
		}
		
		string msg="获得：4000金币";
		
		StoreSuccessHint.Instance.ShowInfo(msg);
	}
	void buy_Gold2GiftBag_Success() {
		int gold=DataBinding.GetInt("gold");
		int dif=9000;
		gold=gold+dif;
		DataBinding.SetInt("gold",gold);
		GameObject status = GameObject.Find("StatusRight");
		if(status) {
			status.SendMessage("RefreshGold");
		}
		
		string msg="获得：9000金币";
		
		StoreSuccessHint.Instance.ShowInfo(msg);
	}
	void buy_Gold3GiftBag_Success() {
		int gold=DataBinding.GetInt("gold");
		int dif=14000;
		gold=gold+dif;
		DataBinding.SetInt("gold",gold);
		GameObject status = GameObject.Find("StatusRight");
		if(status) {
			status.SendMessage("RefreshGold");
		}
		
		
		string msg="获得：14000金币";
		
		StoreSuccessHint.Instance.ShowInfo(msg);
	}
	void buy_Gold4GiftBag_Success() {
		int gold=DataBinding.GetInt("gold");
		int dif=21000;
		gold=gold+dif;
		DataBinding.SetInt("gold",gold);
		GameObject status = GameObject.Find("StatusRight");
		if(status) {
			status.SendMessage("RefreshGold");
		}
		
		
		string msg="获得：21000金币";

		StoreSuccessHint.Instance.ShowInfo(msg);
	}

    /// <summary>
    /// Reached only from OnBillingResult with code 011, and adds 80 gold.
    /// </summary>
    private void buy_Gold5GiftBag_Success()
    {
        int gold = DataBinding.GetInt("gold");
        int dif = 80;
        gold = gold + dif;
        DataBinding.SetInt("gold", gold);
        GameObject status = GameObject.Find("StatusRight");
        if (status)
        {
            status.SendMessage("RefreshGold");
        }


        string msg = "获得：80金币";

        StoreSuccessHint.Instance.ShowInfo(msg);
    }

    /// <summary>
    /// Hides the unlock panel, adds 1000 gold, then raises UnlockedScene by one while it is below 4
    /// and removes the lock for the next scene.
    /// </summary>
    void buy_UnlockSceneGiftBag_Success()
    {
		//解除上锁
		
		//==1000金币
        UnlockScene.Instance.HideUnlockScene();
		int gold=DataBinding.GetInt("gold");
		int dif=1000;
		gold=gold+dif;
		DataBinding.SetInt("gold",gold);
		GameObject status = GameObject.Find("StatusRight");
		if(status) {
			status.SendMessage("RefreshGold");
		}
		//==修改上锁期解锁指数
		int us=DataBinding.GetInt("UnlockedScene");
		if(us<4){
				DataBinding.SetInt("UnlockedScene",us+1);
		}
        Debug.LogError("MAssss=="+us);
        ChooseScene.Instance.DestoryLock(us + 1);
		string msg="解锁成功，开始新的探险吧！";
		
		StoreSuccessHint.Instance.ShowInfo(msg);
	}
    /// <summary>
    /// 购买失败
    /// </summary>
    void Handler_PayFailed(string info)
    {
        // A failed payment is only logged, and no counter or gold value changes.
        PersonalLog.LogError("Unity Store Handle Info |" + info);
    }
}
