/*
 * Runs the in-game store panel. OpenStore activates it, plays the scale tween forward, shows the
 * first tab and pauses the game through PublicData.isGameSus. CloseStore plays the tween back, and
 * CloseStore2 hides the panel and unpauses 0.45 s later. Tool buys spend gold through goldRec,
 * raise persisted counts in DataBinding and refresh the labels and the SceneControl object. A
 * failed spend opens the gold hint, whose yes answer shows the second tab, opening the store first
 * if needed. Real-money packs are requested through AndroidStoreMgr.
 */
using UnityEngine;

public class StoreControl : MonoBehaviour {

	[SerializeField]
	private UISprite cato1S_t;
	[SerializeField]
	private UISprite cato1S_f;
	[SerializeField]
	private UISprite cato2S_t;
	[SerializeField]
	private UISprite cato2S_f;
	
	[SerializeField] 
	private GameObject Items1;
	[SerializeField] 
	private GameObject Items2;

	[SerializeField]
	private GameObject wangpaiS;

	[SerializeField]
	private GameObject storeM;
	[SerializeField]
	private TweenScale storeTw;
	[SerializeField]
	private GameObject back;
	[SerializeField]
	private GameObject sceneControl;

	private bool isOpenStore;

	[SerializeField]
	private goldRec _gR;

	[SerializeField]
	private UILabel jnNumL1;
	[SerializeField]
	private UILabel jnNumL2;
	[SerializeField]
	private UILabel jnNumL3;

	private GameObject goldHintM;

	[SerializeField]
	private GameObject loading_OB;
	[SerializeField]
	private GameObject grayBack;
	
	public static StoreControl Instance;
	
	void Awake()
	{
		Instance=this;
	}
	
	void Start () 
	{
		// Start replaces any inspector values of sceneControl and _gR with these instances, and
		// hides storeM 0.3 s later through DisableStoreM.
		sceneControl=SceneControl.Instance.gameObject;
		_gR=goldRec.Instance;
		Invoke("DisableStoreM",0.3f);

		AndroidMM.initSDK("", "");
	}


	#region IAB

	private void AddGold(int g)
	{
		// The spawned object receives the amount as a float through SetGold; Resources.Load
		// returns null when no resource named gold exists, which makes Instantiate throw.
		GameObject go=(GameObject)Instantiate(
			Resources.Load("gold"),
			new Vector3(100f,0,-1.03f),Quaternion.identity);

		go.SendMessage("SetGold",(float)g);
	}

	private void OfferWall()
	{
	}

	private void PlayVideo()
	{
	}	

	private void Share()
	{
	}
	
	private void BuyG1()
	{
	}
	
	private void BuyG2()
	{
	}
	
	private void BuyG3()
	{
	}
	
	void ShareSucess(string s)
	{
		int shareCount=DataBinding.GetInt("share");
		// Grants 500 gold only while the persisted share count is positive, using one up each
		// time: with share at 2, two calls pay out and a third does nothing.
		if(shareCount>0)
		{
			shareCount--;
			DataBinding.SetInt("share",shareCount);
			AddGold(500);
		}
	}
	
	#endregion
	
	#region   Store contorlor---------------
	private void OpenGoldHint()
	{
		GoldHintMgr.Instance.ShowGoldHint();
	}

	private void CloseGoldHint()
	{
		GoldHintMgr.Instance.Quit();
	}

	private void CloseGoldHint2()
	{
	}

	private void YesGoldHint()
	{
		CloseGoldHint();
		// OpenStore itself selects the first tab, so OpenCato2 has to come after it to end on the
		// second tab.
		if(isClosed)
		{
			OpenStore();
			OpenCato2();
		}
		else
		{
			OpenCato2();
		}
	}

	private void NoGoldHint()
	{
		CloseGoldHint();
		// With the store open the game stays paused, and only CloseStore2 clears the flag then.
		if(isClosed)
		{
			PublicData.isGameSus=false;
		}
		
	}

	private void DisableStoreM()
	{
		NGUITools.SetActive(storeM,false);
	}

	/// <summary>
	/// isClosed turns false only when OpenStore2 runs 0.4 s after OpenStore, so a CloseStore call
	/// during the opening tween does nothing. CloseStore sets it true at once, so repeated calls
	/// within the closing delay are ignored.
	/// </summary>
	private bool isClosed=true;
	private void OpenStore()
	{
		// Reopening within 0.45 s of a close cancels the pending CloseStore2, which would
		// otherwise hide the panel just opened and unpause the game.
		CancelInvoke("CloseStore2");
		NGUITools.SetActive(storeM,true);
		isOpenStore=true;//default CATO1; 

		OpenCato1();
		Items1.BroadcastMessage("Ini");
	
		NGUITools.SetActive(back,true);
		storeTw.Play(true);
		Invoke("OpenStore2",0.4f);

		//render some data for store...
		PublicData.isGameSus=true;
		RefreshJnL();

		if(goldRec.Instance)
		{
			goldRec.Instance.RefreshGold();
		}

	}

	private void OpenStore2()
	{
		isClosed=false;
	}
	private void CloseStore()
	{
		if(!isClosed)
		{
		storeTw.Play(false);
		Invoke("CloseStore2",0.45f);
		isClosed=true;
		}
	}

	private void CloseStore2()
	{
		NGUITools.SetActive(back,false);
		NGUITools.SetActive(storeM,false);
		PublicData.isGameSus=false;
	}
	//--------------------------------

	[SerializeField]
	private UISprite cato3S_t;
	[SerializeField]
	private UISprite cato3S_f;
	[SerializeField]
	private GameObject Items3;
	/// <summary>
	/// Each OpenCato method shows one item group at scale 1 and shrinks the other two to 0.001
	/// rather than deactivating them. It shows the chosen tab's _t sprite and hides its _f sprite,
	/// with the reverse for the other tabs. wangpaiS is visible only on the first tab.
	/// </summary>
	private void OpenCato3()
	{
		cato3S_t.alpha=1;
		cato3S_f.alpha=0;
		cato2S_t.alpha=0;
		cato2S_f.alpha=1;
		cato1S_t.alpha=0;
		cato1S_f.alpha=1;

		Items2.transform.localScale=new Vector3(0.001f,0.001f,1f);
		Items1.transform.localScale=new Vector3(0.001f,0.001f,1f);
		Items3.transform.localScale=new Vector3(1f,1f,1f);

		wangpaiS.SetActive(false);

		if(isOpenStore)
		{
			isOpenStore=false;
		}

	}
	private void OpenCato1()
	{
		cato1S_t.alpha=1;
		cato1S_f.alpha=0;
		cato2S_t.alpha=0;
		cato2S_f.alpha=1;
		cato3S_t.alpha=0;
		cato3S_f.alpha=1;

		Items2.transform.localScale=new Vector3(0.001f,0.001f,1f);
		Items3.transform.localScale=new Vector3(0.001f,0.001f,1f);
		Items1.transform.localScale=new Vector3(1f,1f,1f);

		wangpaiS.SetActive(true);

		if(isOpenStore)
		{
			isOpenStore=false;
		}
	}

	[SerializeField]
	private UIGrid item2Grid;
	private void OpenCato2()
	{
		item2Grid.Reposition();

		wangpaiS.SetActive(false);
		cato1S_t.alpha=0;
		cato1S_f.alpha=1;
		cato2S_t.alpha=1;
		cato2S_f.alpha=0;
		cato3S_t.alpha=0;
		cato3S_f.alpha=1;

		Items1.transform.localScale=new Vector3(0.001f,0.001f,1f);
		Items3.transform.localScale=new Vector3(0.001f,0.001f,1f);
		Items2.transform.localScale=new Vector3(1f,1f,1f);
	}

	private void BuyDaoju1()
{
	
		// Counts rise only if SpendGold accepts the cost: 500 here and in BuyDaoju2, 1500 in
		// BuyDaoju3; otherwise nothing is bought and the gold hint opens.
		if(_gR.SpendGold(500))
		{
			int jn_slow=DataBinding.GetInt("jn_slow");
			jn_slow++;
			DataBinding.SetInt("jn_slow",jn_slow);
			sceneControl.SendMessage("RefreshJN");
			RefreshJnL();
		}
		else
		{
		OpenGoldHint();
		}
	}
		
	private void BuyDaoju2()
{
	
		if(_gR.SpendGold(500))
		{
			int jn_morefish=DataBinding.GetInt("jn_morefish");
			jn_morefish++;
			DataBinding.SetInt("jn_morefish",jn_morefish);
			sceneControl.SendMessage("RefreshJN");
			RefreshJnL();
		}
		else
		{
		OpenGoldHint();
		}
	}
		
	private void BuyDaoju3()
{
		if(_gR.SpendGold(1500))
		{
			int jn_moregold=DataBinding.GetInt("jn_moregold");
			jn_moregold++;
			DataBinding.SetInt("jn_moregold",jn_moregold);
			sceneControl.SendMessage("RefreshJN");
			RefreshJnL();
		}
		else
		{
		OpenGoldHint();
	}
}

	private void RefreshJnL()
	{
		int slow=DataBinding.GetInt("jn_slow");
		int moreFish=DataBinding.GetInt("jn_morefish");
		int moreGold=DataBinding.GetInt("jn_moregold");
	// A count of 3 shows as x3.
	jnNumL1.text="x"+slow;
	jnNumL2.text="x"+moreFish;
	jnNumL3.text="x"+moreGold;
	}

	/// <summary>
	/// Each PurchaseProduct method requests one unit of a Products entry from AndroidStoreMgr and
	/// grants nothing itself.
	/// </summary>
	public void PurchaseProduct_Daoju(){
		AndroidStoreMgr.Instance.BuyProduct(	
			Products.ToolGiftBag	, 1
			);
	}
	
	public void PurchaseProduct_Buyu(){
		AndroidStoreMgr.Instance.BuyProduct(	
			Products.FishingGiftBag	, 1
			);
	}
			public void PurchaseProduct_Chaozhi(){
		AndroidStoreMgr.Instance.BuyProduct(	
			Products.OverBalanceGiftBag	, 1
			);
	}
			public void PurchaseProduct_Huanle(){
		AndroidStoreMgr.Instance.BuyProduct(	
			Products.HappyGiftBag	, 1
			);
	}
			public void PurchaseProduct_Gold4000(){
		AndroidStoreMgr.Instance.BuyProduct(	
			Products.Gold1GiftBag	, 1
			);
	}
			public void PurchaseProduct_Gold6000(){
		AndroidStoreMgr.Instance.BuyProduct(	
			Products.Gold2GiftBag	, 1
			);
	}
			public void PurchaseProduct_Gold8000(){
		AndroidStoreMgr.Instance.BuyProduct(	
			Products.Gold3GiftBag	, 1
			);
	}
			public void PurchaseProduct_Gold15000(){
		AndroidStoreMgr.Instance.BuyProduct(	
			Products.Gold4GiftBag	, 1
			);
	}
			public void PurchaseProduct_Gold80(){
		AndroidStoreMgr.Instance.BuyProduct(	
			Products.Gold5GiftBag	, 1
			);
	}
			public void PurchaseProduct_Net(){
		AndroidStoreMgr.Instance.BuyProduct(	
			Products.FishNetGiftBag	, 1
			);
	}

	/// <summary>
	/// Lets other code re-sync the SceneControl object and the three count labels after the counts
	/// change outside this class.
	/// </summary>
	public void RefreshUi()
	{
		sceneControl.SendMessage("RefreshJN");
		RefreshJnL();
	}
#endregion
}
