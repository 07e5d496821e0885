/*
 * Runs a shop of thirteen product slots. Each slot is configured by a parallel set of inspector
 * fields: an enabled flag, a product ID, a price, an amount, format templates and UI references.
 * Start writes the formatted texts into enabled slots and hides disabled ones. Opening the shop
 * sets timeScale to 0 and closing it sets timeScale to 1. Each buyN passes its ID to
 * AndroidMM.OrderSDK together with the strings "Shop" and "OnBillingResult". OnBillingResult
 * parses the reply, adds the matching amounts to the saved gold, refreshes StatusRight and shows a
 * hint. A separate two-dialog flow grants a fixed 24000 gold with no SDK call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour {

	/// <summary>
	/// Static reference that Awake assigns, giving other scripts access to this shop.
	/// </summary>
	public static ShopManager shopMan;
	public GameObject shopObj;
	public GameObject buyBtn;

	/// <summary>
	/// Slot 1 settings. buse1 gates both display and purchase. buyID1 is sent to OrderSDK and
	/// matched in OnBillingResult. frmb1 is the displayed price, and fobj1 is the gold credited on
	/// success. Slots 2 to 13 repeat this layout with their own number suffix.
	/// </summary>
	public bool buse1=true;
	public string buyID1="001";
	public float frmb1;//金额
	public float fobj1;
	/// <summary>
	/// Templates with a {0} slot. Start overwrites each one with its formatted result, so with
	/// frmb1 = 6 the price text becomes "6元".
	/// </summary>
	public string rmbMsg1="{0}元";
	public string objMsg1="加 {0} HP";
	/// <summary>
	/// Optional. Start only writes or hides slot 1's UI when rbmTxt1 is assigned, and in that case
	/// it also uses objTxt1 and icon1.
	/// </summary>
	public Text rbmTxt1;
	public Text objTxt1;
	public Image icon1;

	public bool buse2=true;
	public string buyID2="002";
	public float frmb2;
	public float fobj2;
	public string rmbMsg2="{0}元";
	public string objMsg2="加 {0} HP";
	public Text rbmTxt2;
	public Text objTxt2;
	public Image icon2;
	
	public bool buse3=true;
	public string buyID3="003";
	public float frmb3;
	public float fobj3;
	public string rmbMsg3="{0}元";
	public string objMsg3="加 {0} HP";
	public Text rbmTxt3;
	public Text objTxt3;
	public Image icon3;
	
	public bool buse4=true;
	public string buyID4="004";
	public float frmb4;
	public float fobj4;
	public string rmbMsg4="{0}元";
	public string objMsg4="加 {0} HP";
	public Text rbmTxt4;
	public Text objTxt4;
	public Image icon4;
	
	public bool buse5=true;
	public string buyID5="005";
	public float frmb5;
	public float fobj5;
	public string rmbMsg5="{0}元";
	public string objMsg5="加 {0} HP";
	public Text rbmTxt5;
	public Text objTxt5;
	public Image icon5;
	
	public bool buse6=true;
	public string buyID6="006";
	public float frmb6;
	public float fobj6;
	public string rmbMsg6="{0}元";
	public string objMsg6="加 {0} HP";
	public Text rbmTxt6;
	public Text objTxt6;
	public Image icon6;
	
	public bool buse7=true;
	public string buyID7="007";
	public float frmb7;
	public float fobj7;
	public string rmbMsg7="{0}元";
	public string objMsg7="加 {0} HP";
	public Text rbmTxt7;
	public Text objTxt7;
	public Image icon7;
	
	public bool buse8=true;
	public string buyID8="008";
	public float frmb8;
	public float fobj8;
	public string rmbMsg8="{0}元";
	public string objMsg8="加 {0} HP";
	public Text rbmTxt8;
	public Text objTxt8;
	public Image icon8;
	
	public bool buse9=true;
	public string buyID9="009";
	public float frmb9;
	public float fobj9;
	public string rmbMsg9="{0}元";
	public string objMsg9="加 {0} HP";
	public Text rbmTxt9;
	public Text objTxt9;
	public Image icon9;
	
	public bool buse10=true;
	public string buyID10="010";
	public float frmb10;
	public float fobj10;
	public string rmbMsg10="{0}元";
	public string objMsg10="加 {0} HP";
	public Text rbmTxt10;
	public Text objTxt10;
	public Image icon10;

	public bool buse11=true;
	public string buyID11="011";
	public float frmb11;
	public float fobj11;
	public string rmbMsg11="{0}元";
	public string objMsg11="加 {0} HP";
	public Text rbmTxt11;
	public Text objTxt11;
	public Image icon11;

	public bool buse12=true;
	public string buyID12="012";
	public float frmb12;
	public float fobj12;
	public string rmbMsg12="{0}元";
	public string objMsg12="加 {0} HP";
	public Text rbmTxt12;
	public Text objTxt12;
	public Image icon12;

	public bool buse13=true;
	public string buyID13="013";
	public float frmb13;
	public float fobj13;
	public string rmbMsg13="{0}元";
	public string objMsg13="加 {0} HP";
	public Text rbmTxt13;
	public Text objTxt13;
	public Image icon13;

	public GameObject buyObj;
	public GameObject inpObj;
	private void Awake()
	{
		shopMan=this;
		// Loads fHP and fMoney from PlayerPrefs into AndroidMM's static fields, with 0 when a key
		// is unset.
		AndroidMM.fHP=PlayerPrefs.GetFloat("fHP",0);
		AndroidMM.fMoney=PlayerPrefs.GetFloat("fMoney",0);
	}

	private void Start () {

		// The shop panel and buy button start hidden whatever their state in the scene.
		shopObj.SetActive(false);
		buyBtn.SetActive(false);
		//商品描述编辑
		if(buse1)
		{
			// string.Format formats the float with the current culture, so a price such as 6.5 can
			// appear with a comma decimal separator on some locales.
			rmbMsg1=string.Format(rmbMsg1,frmb1);
			objMsg1=string.Format(objMsg1,fobj1);
			if(rbmTxt1!=null)
			{
				rbmTxt1.text = rmbMsg1;
				objTxt1.text=objMsg1;
			}
		}
		else
		{
			// For a disabled slot, the price text, amount text and icon are hidden, but only if
			// the UI is assigned.
			if(rbmTxt1!=null)
			{
				rbmTxt1.gameObject.SetActive(false);
				objTxt1.gameObject.SetActive(false);
				icon1.gameObject.SetActive(false);
			}
		}
		// Slots 2 to 13 repeat slot 1's show-or-hide logic using their own fields.
		if(buse2)
		{
			rmbMsg2=string.Format(rmbMsg2,frmb2);
			objMsg2=string.Format(objMsg2,fobj2);
			if(rbmTxt2!=null)
			{
				rbmTxt2.text = rmbMsg2;
				objTxt2.text=objMsg2;
			}
		}
		else
		{
			if(rbmTxt2!=null)
			{
				rbmTxt2.gameObject.SetActive(false);
				objTxt2.gameObject.SetActive(false);
				icon2.gameObject.SetActive(false);
			}
		}
		if(buse3)
		{
			rmbMsg3=string.Format(rmbMsg3,frmb3);
			objMsg3=string.Format(objMsg3,fobj3);
			if(rbmTxt3!=null)
			{
				rbmTxt3.text = rmbMsg3;
				objTxt3.text=objMsg3;
			}
		}
		else
		{
			if(rbmTxt3!=null)
			{
				rbmTxt3.gameObject.SetActive(false);
				objTxt3.gameObject.SetActive(false);
				icon3.gameObject.SetActive(false);
			}
		}
		if(buse4)
		{
			rmbMsg4=string.Format(rmbMsg4,frmb4);
			objMsg4=string.Format(objMsg4,fobj4);
			if(rbmTxt4!=null)
			{
				rbmTxt4.text = rmbMsg4;
				objTxt4.text=objMsg4;
			}
		}
		else
		{
			if(rbmTxt4!=null)
			{
				rbmTxt4.gameObject.SetActive(false);
				objTxt4.gameObject.SetActive(false);
				icon4.gameObject.SetActive(false);
			}
		}
		if(buse5)
		{
			rmbMsg5=string.Format(rmbMsg5,frmb5);
			objMsg5=string.Format(objMsg5,fobj5);
			if(rbmTxt5!=null)
			{
				rbmTxt5.text = rmbMsg5;
				objTxt5.text=objMsg5;
			}
		}
		else
		{
			if(rbmTxt5!=null)
			{
				rbmTxt5.gameObject.SetActive(false);
				objTxt5.gameObject.SetActive(false);
				icon5.gameObject.SetActive(false);
			}
		}
		if(buse6)
		{
			rmbMsg6=string.Format(rmbMsg6,frmb6);
			objMsg6=string.Format(objMsg6,fobj6);
			if(rbmTxt6!=null)
			{
				rbmTxt6.text = rmbMsg6;
				objTxt6.text=objMsg6;
			}
		}
		else
		{
			if(rbmTxt6!=null)
			{
				rbmTxt6.gameObject.SetActive(false);
				objTxt6.gameObject.SetActive(false);
				icon6.gameObject.SetActive(false);
			}
		}
		if(buse7)
		{
			rmbMsg7=string.Format(rmbMsg7,frmb7);
			objMsg7=string.Format(objMsg7,fobj7);
			if(rbmTxt7!=null)
			{
				rbmTxt7.text = rmbMsg7;
				objTxt7.text=objMsg7;
			}
		}
		else
		{
			if(rbmTxt7!=null)
			{
				rbmTxt7.gameObject.SetActive(false);
				objTxt7.gameObject.SetActive(false);
				icon7.gameObject.SetActive(false);
			}
		}
		if(buse8)
		{
			rmbMsg8=string.Format(rmbMsg8,frmb8);
			objMsg8=string.Format(objMsg8,fobj8);
			if(rbmTxt8!=null)
			{
				rbmTxt8.text = rmbMsg8;
				objTxt8.text=objMsg8;
			}
		}
		else
		{
			if(rbmTxt8!=null)
			{
				rbmTxt8.gameObject.SetActive(false);
				objTxt8.gameObject.SetActive(false);
				icon8.gameObject.SetActive(false);
			}
		}
		if(buse9)
		{
			rmbMsg9=string.Format(rmbMsg9,frmb9);
			objMsg9=string.Format(objMsg9,fobj9);
			if(rbmTxt9!=null)
			{
				rbmTxt9.text = rmbMsg9;
				objTxt9.text=objMsg9;
			}
		}
		else
		{
			if(rbmTxt9!=null)
			{
				rbmTxt9.gameObject.SetActive(false);
				objTxt9.gameObject.SetActive(false);
				icon9.gameObject.SetActive(false);
			}
		}
		if(buse10)
		{
			rmbMsg10=string.Format(rmbMsg10,frmb10);
			objMsg10=string.Format(objMsg10,fobj10);
			if(rbmTxt10!=null)
			{
				rbmTxt10.text = rmbMsg10;
				objTxt10.text=objMsg10;
			}
		}
		else
		{
			if(rbmTxt10!=null)
			{
				rbmTxt10.gameObject.SetActive(false);
				objTxt10.gameObject.SetActive(false);
				icon10.gameObject.SetActive(false);
			}
		}

		if(buse11)
		{
			rmbMsg11=string.Format(rmbMsg11,frmb11);
			objMsg11=string.Format(objMsg11,fobj11);
			if(rbmTxt11!=null)
			{
				rbmTxt11.text = rmbMsg11;
				objTxt11.text=objMsg11;
			}
		}
		else
		{
			if(rbmTxt11!=null)
			{
				rbmTxt11.gameObject.SetActive(false);
				objTxt11.gameObject.SetActive(false);
				icon11.gameObject.SetActive(false);
			}
		}

		if(buse12)
		{
			rmbMsg12=string.Format(rmbMsg12,frmb12);
			objMsg12=string.Format(objMsg12,fobj12);
			if(rbmTxt12!=null)
			{
				rbmTxt12.text = rmbMsg12;
				objTxt12.text=objMsg12;
			}
		}
		else
		{
			if(rbmTxt12!=null)
			{
				rbmTxt12.gameObject.SetActive(false);
				objTxt12.gameObject.SetActive(false);
				icon12.gameObject.SetActive(false);
			}
		}

		if(buse13)
		{
			rmbMsg13=string.Format(rmbMsg13,frmb13);
			objMsg13=string.Format(objMsg13,fobj13);
			if(rbmTxt13!=null)
			{
				rbmTxt13.text = rmbMsg13;
				objTxt13.text=objMsg13;
			}
		}
		else
		{
			if(rbmTxt13!=null)
			{
				rbmTxt13.gameObject.SetActive(false);
				objTxt13.gameObject.SetActive(false);
				icon13.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// First step of the fixed-gold flow. BuyObjNext swaps this dialog for inpObj, and InpNext
	/// grants the gold.
	/// </summary>
	public void BuyObj()
	{
		buyObj.SetActive(true);
	}

	public void BuyObjNext()
	{
		buyObj.SetActive(false);
		inpObj.SetActive(true);
	}
	/// <summary>
	/// Closes both dialogs, then adds 24000 to the saved gold. For example, 1000 becomes 25000.
	/// </summary>
	public void InpNext()
	{
		CloseObj();
		int gold = DataBinding.GetInt ("gold");
		gold += 24000;
		DataBinding.SetInt ("gold", gold);
		// StatusRight is found by name. If it is absent, the gold is still saved but no display
		// refresh is sent.
		GameObject statusr=GameObject.Find("StatusRight");
		if(statusr)
		{
			statusr.SendMessage("RefreshGold");
		}
		string msg="获得：24000金币";
        StoreSuccessHint.Instance.ShowInfo(msg);
	}

	public void CloseObj()
	{
		buyObj.SetActive(false);
		inpObj.SetActive(false);
	}

	public void Buy()
	{
		// A timeScale of 0 pauses time-scaled gameplay while the shop is open. closeshop sets it
		// to 1, not back to any earlier value.
		shopObj.SetActive(true);
		buyBtn.SetActive(false);
		Time.timeScale=0;
	}
	public void closeshop()
	{
		shopObj.SetActive(false);
		buyBtn.SetActive(false);
		Time.timeScale=1;
	}
	public void buy1()
	{
		// A disabled slot ignores the tap. An enabled one sends its ID with the strings "Shop" and
		// "OnBillingResult".
		if(buse1)
		{
			AndroidMM.OrderSDK(buyID1,"Shop","OnBillingResult");
		}
	}
	/// <summary>
	/// buy2 through buy13 do the same as buy1, each for its own slot.
	/// </summary>
	public void buy2()
	{
		if(buse2)
		{
			AndroidMM.OrderSDK(buyID2,"Shop","OnBillingResult");
		}
	}
	public void buy3()
	{
		if(buse3)
		{
			AndroidMM.OrderSDK(buyID3,"Shop","OnBillingResult");
		}
	}
	public void buy4()
	{
		if(buse4)
		{
			AndroidMM.OrderSDK(buyID4,"Shop","OnBillingResult");
		}
	}
	public void buy5()
	{
		if(buse5)
		{
			AndroidMM.OrderSDK(buyID5,"Shop","OnBillingResult");
		}
	}
	public void buy6()
	{
		if(buse6)
		{
			AndroidMM.OrderSDK(buyID6,"Shop","OnBillingResult");
		}
	}
	public void buy7()
	{
		if(buse7)
		{
			AndroidMM.OrderSDK(buyID7,"Shop","OnBillingResult");
		}
	}
	public void buy8()
	{
		if(buse8)
		{
			AndroidMM.OrderSDK(buyID8,"Shop","OnBillingResult");
		}
	}
	public void buy9()
	{
		if(buse9)
		{
			AndroidMM.OrderSDK(buyID9,"Shop","OnBillingResult");
		}
	}
	public void buy10()
	{
		if(buse10)
		{
			AndroidMM.OrderSDK(buyID10,"Shop","OnBillingResult");
		}
	}
	public void buy11()
	{
		if(buse11)
		{
			AndroidMM.OrderSDK(buyID11,"Shop","OnBillingResult");
		}
	}
	public void buy12()
	{
		if(buse12)
		{
			AndroidMM.OrderSDK(buyID12,"Shop","OnBillingResult");
		}
	}
	public void buy13()
	{
		if(buse13)
		{
			AndroidMM.OrderSDK(buyID13,"Shop","OnBillingResult");
		}
	}
	private void Update () {
	
	}

	/// <summary>
	/// Private, with no caller in this class, so it is reached by name through Unity messaging. It
	/// expects result as "productId|status". A result without '|' leaves code[1] out of range, and
	/// that throws.
	/// </summary>
	private void OnBillingResult(string result)
	{
		string mcode = "[{0}]";
		string[] code = result.Split('|');

		// The shop closes and time resumes before the status is checked, whatever the status is.
		closeshop();
		// Only status "1" credits gold. Any other status just closes the shop.
		if("1"==code[1])
		{
			// fMoney holds this purchase's total. It is set to zero, then each slot whose ID
			// matches adds its amount.
			AndroidMM.fMoney=0;
			// An ID matches either bare or in brackets, for example "001" or "[001]". Every slot
			// is tested, so slots that share an ID each add their amount.
			if(code[0].Equals(buyID1)||code[0].Equals(string.Format(mcode,buyID1)))
			{
				AndroidMM.fMoney+=fobj1;
			}
			
			if(code[0].Equals(buyID2)||code[0].Equals(string.Format(mcode,buyID2)))
			{
				AndroidMM.fMoney+=fobj2;
			}
			
			if(code[0].Equals(buyID3)||code[0].Equals(string.Format(mcode,buyID3)))
			{
				AndroidMM.fMoney+=fobj3;
			}
			
			if(code[0].Equals(buyID4)||code[0].Equals(string.Format(mcode,buyID4)))
			{
				AndroidMM.fMoney+=fobj4;
			}
			
			if(code[0].Equals(buyID5)||code[0].Equals(string.Format(mcode,buyID5)))
			{
				AndroidMM.fMoney+=fobj5;
			}
			if(code[0].Equals(buyID6)||code[0].Equals(string.Format(mcode,buyID6)))
			{
				AndroidMM.fMoney+=fobj6;
			}
			if(code[0].Equals(buyID7)||code[0].Equals(string.Format(mcode,buyID7)))
			{
				AndroidMM.fMoney+=fobj7;
			}
			
			if(code[0].Equals(buyID8)||code[0].Equals(string.Format(mcode,buyID8)))
			{
				AndroidMM.fMoney+=fobj8;
			}
			
			if(code[0].Equals(buyID9)||code[0].Equals(string.Format(mcode,buyID9)))
			{
				AndroidMM.fMoney+=fobj9;
			}
			
			if(code[0].Equals(buyID10)||code[0].Equals(string.Format(mcode,buyID10)))
			{
				AndroidMM.fMoney+=fobj10;
			}
			if(code[0].Equals(buyID11)||code[0].Equals(string.Format(mcode,buyID11)))
			{
				AndroidMM.fMoney+=fobj11;
			}
			if(code[0].Equals(buyID12)||code[0].Equals(string.Format(mcode,buyID12)))
			{
				AndroidMM.fMoney+=fobj12;
			}
			
			if(code[0].Equals(buyID13)||code[0].Equals(string.Format(mcode,buyID13)))
			{
				AndroidMM.fMoney+=fobj13;
			}


			int tmp =DataBinding.GetInt("gold");
			// The cast truncates toward zero, so a total of 99.9 credits 99 gold.
			tmp +=(int)AndroidMM.fMoney;
			DataBinding.SetInt("gold",tmp);
			GameObject statusr=GameObject.Find("StatusRight");
			if(statusr)
			{
			    statusr.SendMessage("RefreshGold");
			}
			// The hint shows the float total, including any fraction that the gold credit dropped.
			string msg="获得："+AndroidMM.fMoney.ToString()+"金币";
			StoreSuccessHint.Instance.ShowInfo(msg);

		}
	}
}
