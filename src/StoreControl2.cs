/*
 * Drives a pop-up store with three tabbed categories: opening and closing animate a scale tween
 * and pause or resume play through PublicData.isGameSus. Timed Invoke calls keep the flags in
 * step: isClosed turns false only 0.4 s after opening and turns true as soon as closing starts,
 * while the panel is hidden 0.45 s after closing. Item purchases spend gold through a goldRec,
 * store counts in DataBinding and refresh the labels. When gold is short, the gold hint opens, and
 * accepting it leads to the second category. Gift bags go through AndroidStoreMgr, and gold packs
 * go through ShopManager.
 */
using UnityEngine;

public class StoreControl2 : MonoBehaviour {
	
	[SerializeField]
	private UIGrid item2Grid ;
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
	private GameObject Items3;
	
	[SerializeField]
	private GameObject wangpaiS;
	[SerializeField]
	private GameObject storeM;
	[SerializeField]
	private TweenScale storeTw;
	[SerializeField]
	private GameObject back;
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
	
	public static StoreControl2 Instance ;
	
	public UILabel GoldLabel;
	
	[SerializeField]
	private UISprite cato3S_t;
	[SerializeField]
	private UISprite cato3S_f;
	
	/// <summary>
	/// Starts true, so CloseStore does nothing until OpenStore has run and its 0.4 s delay has
	/// passed.
	/// </summary>
	private bool isClosed=true;
	void Awake(){
		Instance=this;
		int gold=DataBinding.GetInt("gold");
		GoldLabel.text=gold.ToString();
	}
	// Use this for initialization
	void Start () {
		// Hides the store panel shortly after the scene starts.
		Invoke("DisableStoreM",0.3f);
	}
	
	public void RefreshGold(){
		int gold=DataBinding.GetInt("gold");
		GoldLabel.text=gold.ToString();	
	}
	
	void AddGold(int g){
		// Spawns the "gold" prefab from Resources just in front of the origin, at z -0.1, and
		// hands it the amount as a float.
		GameObject obj=(GameObject)Instantiate(Resources.Load("gold"),new Vector3(0,0,-0.1f),Quaternion.identity);
		obj.SendMessage("SetGold",(float)g);
	}
	
	void OfferWall () {
	}
	
	void PlayVideo(){
	}

	void Share(){
	}
	
	void BuyG1(){

	}
	
	
	
	void BuyG2(){
	
	}
	
	void BuyG3(){

	}
	
	
	/// <summary>
	/// Gives a reward only while the "share" counter is positive. For example, 2 becomes 1 and 500
	/// gold is spawned, while 0 gives nothing.
	/// </summary>
	void ShareSucess(string s){
		int shareCount=DataBinding.GetInt("share");
		if(shareCount>0){
			shareCount--;
			DataBinding.SetInt("share",shareCount);
			AddGold(500);
		}
	}
	
	void OpenGoldHint(){
		GoldHintMgr.Instance.ShowGoldHint();
	}
	
	void CloseGoldHint(){
		GoldHintMgr.Instance.Quit();
	}
	
	void CloseGoldHint2(){
		
	}
	
	/// <summary>
	/// OpenStore always selects category 1 first, so category 2 is switched to afterwards in both
	/// branches.
	/// </summary>
	void YesGoldHint(){
		CloseGoldHint();
		if(isClosed){
	  		OpenStore();
			OpenCato2();
		}else{
			OpenCato2();
		}
				
	}
	
	void NoGoldHint(){
		CloseGoldHint();
		// An open store keeps the pause flag set. Only a closed store resumes play here.
		if(isClosed){
			PublicData.isGameSus=false;
		}
	}
	
	
	void DisableStoreM(){
		NGUITools.SetActive(storeM,false);
	}
	
	void OpenStore(){
		// Stops a pending hide from an earlier close, so reopening quickly does not get hidden
		// 0.45 s later.
		CancelInvoke("CloseStore2");
		grayBack.SetActive(true);
		NGUITools.SetActive(storeM,true);	
		isOpenStore=true;
		OpenCato1();
		// Makes each StoreItem under Items1 refresh its bought or price state.
		Items1.BroadcastMessage("Ini");
		NGUITools.SetActive(back,true);	
		storeTw.Play(true);
		Invoke("OpenStore2",0.4f);	
		PublicData.isGameSus=true;
		RefreshJnL();
	}
	
	void OpenStore2(){
		isClosed=false;
	}
	
	void CloseStore(){
		// Ignores repeat calls and calls made during the opening delay. grayBack is hidden at
		// once, while the panel stays until CloseStore2.
		if(!isClosed){
			storeTw.Play(false);
		    Invoke("CloseStore2",0.45f);	
			isClosed=true;
			grayBack.SetActive(false);
		}
	}
	
	void CloseStore2(){
		NGUITools.SetActive(back,false);	
		NGUITools.SetActive(storeM,false);
		PublicData.isGameSus=false;
	}
	
	void EnableLockCam(){
		
	}
	
	void OpenCato3(){
		// The _t sprite marks the selected tab and _f the unselected one. Each OpenCato method
		// shows its own _t and the other tabs' _f.
		cato3S_t.alpha=1;
		cato3S_f.alpha=0;
		
		cato2S_t.alpha=0;
		cato2S_f.alpha=1;
		
		cato1S_t.alpha=0;
		cato1S_f.alpha=1;
		
		// Hidden panels are shrunk to 0.001 instead of deactivated. wangpaiS is visible only with
		// category 1.
		Items2.transform.localScale=new Vector3(0.001f, 0.001f, 1);
		Items1.transform.localScale=new Vector3(0.001f, 0.001f, 1);
		Items3.transform.localScale=new Vector3(1, 1, 1);
		wangpaiS.SetActive(false);
		
			
		if(isOpenStore){
			isOpenStore=false;
			
		}
	}
	
	
	
	void OpenCato1(){
		cato1S_t.alpha=1;
		cato1S_f.alpha=0;
		
		cato2S_t.alpha=0;
		cato2S_f.alpha=1;
		
		cato3S_t.alpha=0;
		cato3S_f.alpha=1;
		
		
		Items2.transform.localScale=new Vector3(0.001f, 0.001f, 1);
		Items3.transform.localScale=new Vector3(0.001f, 0.001f, 1);
		Items1.transform.localScale=new Vector3(1, 1, 1);
		wangpaiS.SetActive(true);
		
		if(isOpenStore){
			isOpenStore=false;
			
		}
	}
	

	
	void OpenCato2(){
		// Re-lays out the category 2 grid before it is shown.
		item2Grid.Reposition();
		wangpaiS.SetActive(false);
		cato1S_t.alpha=0;
		cato1S_f.alpha=1;
		
		cato2S_t.alpha=1;
		cato2S_f.alpha=0;
		
		
		cato3S_t.alpha=0;
		cato3S_f.alpha=1;
		
		Items1.transform.localScale=new Vector3(0.001f, 0.001f, 1);
		Items3.transform.localScale=new Vector3(0.001f, 0.001f, 1);
		Items2.transform.localScale=new Vector3(1, 1, 1);
	}
	
	
	void BuyDaoju1(){
		if(_gR==null){
			_gR=ChooseScene.Instance.mGRc;
		}
		// SpendGold's result decides the branch. On success the "jn_slow" count goes up by one,
		// and otherwise the gold hint opens. BuyDaoju2 costs 500 and BuyDaoju3 costs 1500.
		if(_gR.SpendGold(500)){
			int dNum=DataBinding.GetInt("jn_slow");
			dNum++;
			DataBinding.SetInt("jn_slow",dNum);
			RefreshJnL();
		}else{
			OpenGoldHint();		
		}
	}
	void BuyDaoju2(){
		if(_gR==null){
			_gR=ChooseScene.Instance.mGRc;
		}
		if(_gR.SpendGold(500)){
			int dNum=DataBinding.GetInt("jn_morefish");
			dNum++;
			DataBinding.SetInt("jn_morefish",dNum);
			RefreshJnL();
		}else{
			OpenGoldHint();		
		}
	
	}
	void BuyDaoju3(){
		if(_gR==null){
			_gR=ChooseScene.Instance.mGRc;
		}
		if(_gR.SpendGold(1500)){
			int dNum=DataBinding.GetInt("jn_moregold");
			dNum++;
			DataBinding.SetInt("jn_moregold",dNum);
			RefreshJnL();
		}else{
			OpenGoldHint();		
		}
	}
	
	public void RefreshUi(){
		RefreshJnL();
	}

	void RefreshJnL(){
		int slow=DataBinding.GetInt("jn_slow");
		int moreFish=DataBinding.GetInt("jn_morefish");
		int moreGold=DataBinding.GetInt("jn_moregold");
		// The labels show counts with an "x" prefix, so 3 becomes "x3".
		jnNumL1.text="x"+slow;
		jnNumL2.text="x"+moreFish;
		jnNumL3.text="x"+moreGold;
	}
	
	
	public void PurchaseProduct_Daoju()
    {
        // Each gift bag is bought with a quantity of 1.
        AndroidStoreMgr.Instance.BuyProduct(Products.ToolGiftBag, 1);
    }
    public void PurchaseProduct_Buyu()
    {
        AndroidStoreMgr.Instance.BuyProduct(Products.FishingGiftBag, 1);// FishingGiftBag
    }
    public void PurchaseProduct_Chaozhi()
    {
        AndroidStoreMgr.Instance.BuyProduct(Products.OverBalanceGiftBag, 1);//OverBalanceGiftBag
    }
    public void PurchaseProduct_Huanle()
    {
        AndroidStoreMgr.Instance.BuyProduct(Products.HappyGiftBag, 1);//HappyGiftBag
    }

    public void PurchaseProduct_Gold4000()
    {
        // All five gold packs make the same argument-free call to ShopManager.shopMan.BuyObj.
        ShopManager.shopMan.BuyObj();
    }

    public void PurchaseProduct_Gold6000()
    {
        ShopManager.shopMan.BuyObj();
    }

    public void PurchaseProduct_Gold8000()
    {
        ShopManager.shopMan.BuyObj();
    }

    public void PurchaseProduct_Gold15000()
    {
        ShopManager.shopMan.BuyObj();
    }

    public void PurchaseProduct_Gold80()
    {
        ShopManager.shopMan.BuyObj();
    }

    public void PurchaseProduct_Net()
    {
        AndroidStoreMgr.Instance.BuyProduct(Products.FishNetGiftBag, 1);//FishNetGiftBag
    }
}
