/*
 * Drives the scene selection menu. Awake localizes the UI and sets Instance. Start shows either
 * the one-time first-scene hint or the daily bonus, then SetUnlock removes lock overlays and may
 * show an unlock hint. The EnterScene methods set a per-scene gold bonus, store the target in
 * PublicData.loadName and load the Loading scene; when a scene is still locked, they route to
 * UnlockScene instead. On Android, Escape closes any open panels and returns to Start.
 */
using UnityEngine;
using System.Collections;

public class ChooseScene : MonoBehaviour {
	
	#region 属性定义	
	[SerializeField] GameObject ChooseUI;		
	[SerializeField]  Camera LoadCamera;
	[SerializeField]  UILabel userNameL;
	[SerializeField]  GameObject LockInfo2;	  //场景2未解锁 
	[SerializeField]  GameObject LockInfo3;	  //场景3未解锁 
	[SerializeField]  GameObject LockInfo4;	  //场景4未解锁
	[SerializeField]  GameObject chooseB2;		  // 可选择 背景  
	[SerializeField]  GameObject chooseB3;		  // 可选择场景  
	[SerializeField]  GameObject chooseB4;		  // 可选场景
	[SerializeField]  public  GameObject sceneHint;		    // 场景解锁提示  
	public GameObject infoL1;
	public GameObject infoL2;
	public GameObject infoL3;
	public GameObject infoL4;
	
	
	public GameObject grayBack;		// 背景灰化  
	public Transform DailyGiftUITs;
	
	public  static ChooseScene Instance;
	public goldRec mGRc;
	
	/// <summary>
	/// Scenes 2, 3 and 4 unlock by player level at 10, 20 and 30, or through the stored
	/// UnlockedScene count.
	/// </summary>
	int unlockLevel2=10;
	int unlockLevel3=20;
	int unlockLevel4=30;
	#endregion
	
	
	/// <summary>
	/// mMax is the highest unlocked scene, and overlays for scenes 2 through mMax are destroyed.
	/// The implicit bool checks skip overlays that are already gone, and values other than 2 to 4
	/// do nothing.
	/// </summary>
	public void DestoryLock(int mMax)
	{
		if (mMax==4)
		{
			//解锁完成
			if (LockInfo2) Destroy (LockInfo2);
			if (LockInfo3) Destroy (LockInfo3);
			if (LockInfo4) Destroy (LockInfo4);
			
		}
		else if (mMax==3){
			if (LockInfo2) Destroy (LockInfo2);
			if (LockInfo3) Destroy (LockInfo3);

		
		}else if (mMax==2){
			if (LockInfo2) Destroy (LockInfo2);
		
		}
	}
	
	void Start() {
		
		// A stored value of 1 means the first-scene hint is pending; WaitForHintInfoShow resets it
		// to 0 so the hint appears only once.
		if (PlayerPrefs.GetInt("scInfo1")==1)
		{
			StartCoroutine("WaitForHintInfoShow");
		}else
		{
			StartCoroutine("WaitForDailyBOnusShow");
			
		}
       
		SetUnlock();
	}


	/// <summary>
	/// Yields one frame at a time until ChooseSceneStoreNode.Instance exists, then shows only
	/// infoL1 inside the hint popup.
	/// </summary>
	System.Collections.IEnumerator WaitForHintInfoShow()
	{
		while (ChooseSceneStoreNode.Instance==null)
		{
			yield return 1;
		}
		NGUITools.SetActive(infoL1,true);

		NGUITools.SetActive(infoL2,false);
		NGUITools.SetActive(infoL3,false);
		NGUITools.SetActive(infoL4,false);
		sceneHint.GetComponent<TweenScale>().Play(true);
		grayBack.SetActive(true);
				
		PlayerPrefs.SetInt("scInfo1",0);
	
	}

	/// <summary>
	/// Waits frame by frame for DailyBonusMger to register itself; ShowDailyBonusUI then enforces
	/// its own once-per-run limit.
	/// </summary>
	System.Collections.IEnumerator WaitForDailyBOnusShow()
	{
		while (DailyBonusMger.Instance==null)
		{
			yield return 1;
		}
		DailyBonusMger.Instance.ShowDailyBonusUI();
	}
	
	#region // 安卓返回键监听
	void OnGUI() {
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				StartCoroutine("UserClickEscapeKey");
			}
		}
	}
	
	/// <summary>
	/// Closes the store, the net gift and tools panels and the daily bonus if they exist, waits 0.5
	/// s, then goes back. DontRequireReceiver tolerates a StoreControl object that has no
	/// CloseStore method, but the object itself must exist.
	/// </summary>
	IEnumerator UserClickEscapeKey()
	{
		GameObject.Find ("StoreControl").SendMessage ("CloseStore" ,SendMessageOptions.DontRequireReceiver);

		if (NetGiftMgr.Instance )
		{
			NetGiftMgr.Instance.Qiut();
		}

		if (NetToolsMgr.Instance)
		{
			NetToolsMgr.Instance.Qiut();
		}
		if (DailyBonusMger.Instance)
		{
			DailyBonusMger.Instance.HideDailyBonusUi();
		}
	 
		yield return new WaitForSeconds (0.5f);
		Back();
	}
	#endregion
	
	#region 解锁场景
	/// <summary>
	/// The branches test the highest threshold first, so only one runs; level &gt; 29 means level
	/// 30 or above. Each branch destroys the overlays up to its scene and shows that scene's hint
	/// once if its scInfo flag is 1; otherwise it shows the daily bonus.
	/// </summary>
	void SetUnlock() {
		// Level comes from stored experience; a missing "exp" reads as 0.
		int level = PublicData.GetLv (DataBinding.GetInt ("exp"));
		if (level  > unlockLevel4-1 ){
			Destroy(LockInfo2);
			Destroy(LockInfo3);
			Destroy(LockInfo4);
				if (PlayerPrefs.GetInt("scInfo4")==1)
				{

					NGUITools.SetActive(infoL4,true);
					NGUITools.SetActive(infoL3,false);
					NGUITools.SetActive(infoL2,false);
					NGUITools.SetActive(infoL1,false);
					sceneHint.GetComponent<TweenScale>().Play(true);
					grayBack.SetActive(true);

					PlayerPrefs.SetInt("scInfo4",0);
					
				}else
				{
					DailyBonusMger.Instance.ShowDailyBonusUI();
				}
		}
		else if(level  > unlockLevel3-1){
			Destroy(LockInfo2);
			Destroy(LockInfo3);
				if (PlayerPrefs.GetInt("scInfo3")==1)
				{
				NGUITools.SetActive(infoL3,true);
				NGUITools.SetActive(infoL4,false);
				NGUITools.SetActive(infoL2,false);
				NGUITools.SetActive(infoL1,false);

				sceneHint.GetComponent<TweenScale>().Play(true);
				grayBack.SetActive(true);
				PlayerPrefs.SetInt("scInfo3",0);
					
				}else
				{
					DailyBonusMger.Instance.ShowDailyBonusUI();
				}
		}
		else if(level  > unlockLevel2-1){
			Destroy(LockInfo2);
				if (PlayerPrefs.GetInt("scInfo2")==1)
				{
					NGUITools.SetActive(infoL2,true);
					NGUITools.SetActive(infoL3,false);
					NGUITools.SetActive(infoL4,false);
					NGUITools.SetActive(infoL1,false);
						
				sceneHint.GetComponent<TweenScale>().Play(true);
				grayBack.SetActive(true);
			
				PlayerPrefs.SetInt("scInfo2",0);
					
				}else
				{
					DailyBonusMger.Instance.ShowDailyBonusUI();
				}
		}
		
	   // Unlocks stored in UnlockedScene remove overlays regardless of level, so a low-level
	   // player who unlocked scene 3 sees scenes 2 and 3 open.
	   int slvs = DataBinding.GetInt("UnlockedScene") ;

				if (slvs== 4)
				{
					Destroy(LockInfo2);
					Destroy(LockInfo3);
					Destroy(LockInfo4);
						
				}
				else if(slvs == 3){
					Destroy(LockInfo2);
					Destroy(LockInfo3);


				}
				else if (slvs== 2)
				{
					Destroy(LockInfo2);

				}
			
	}
	
	 /// <summary>
	 /// Hides the backdrop and destroys the hint popup, so it cannot be shown again in this scene.
	 /// </summary>
	 void DestroyInfo()
	{

		grayBack.SetActive(false);
		Destroy(sceneHint);

	}
	#endregion
	
	#region 初始化UI
	void Awake() {
		Localize();
		
		
		Instance=this;
	}
	
	void Localize () {
		// Objects tagged en or jp are destroyed, so only the remaining language's objects stay.
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("en")) {
			Destroy(g);
		}
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("jp")) {
			Destroy(g);
		}
		
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("scale")) {
			// The factor is 2300·width / (1536·height), which equals 1 at a 1536:2300 aspect
			// ratio; a 1920×1080 screen gives about 2.66.
			g.transform.localScale = new Vector3 (2300f*Screen.width/(1536f*Screen.height), 2300f*Screen.width/(1536f*Screen.height), 1);
		}
	}
	#endregion
	
	#region 盲点
	//比赛场景
	public void EnterIntoFinshingRace()
	{
		// The gold bonus is 0 for the race and for scene 1, and 0.05, 0.1 and 0.15 for scenes 2, 3
		// and 4.
		PublicData.Scene_GoldAddtive=0f;
		Destroy(ChooseUI);
		// loadName holds the target scene; loadScene below loads that name asynchronously.
		PublicData.loadName = "SceneRace";
		Application.LoadLevel("Loading");
		Debug.LogError("Race.....");

	}

	void EnterScene1() {
		PublicData.Scene_GoldAddtive=0f;
		Destroy(ChooseUI);
		PublicData.loadName = "Scene11";
		Application.LoadLevel("Loading");
	}
	
	IEnumerator loadScene()
	{
		AsyncOperation async = Application.LoadLevelAsync(PublicData.loadName);
		yield return async;
	}
	
	/// <summary>
	/// Opens when the level is at least 10 or UnlockedScene is at least 2; otherwise it shows the
	/// unlock prompt for scene 2.
	/// </summary>
	void EnterScene2() {
		int level = PublicData.GetLv (DataBinding.GetInt ("exp"));
		if ( level  < unlockLevel2 )
		{if(DataBinding.GetInt("UnlockedScene")<2)
			{
				UnlockScene.Instance.ShowUnLockScene(2);
				return;

			}
		}
		PublicData.Scene_GoldAddtive=0.05f;
		Destroy(ChooseUI);
		PublicData.loadName = "Scene21";
		Application.LoadLevel("Loading");
	}
	
	/// <summary>
	/// Below level 20, an UnlockedScene under 2 shows the scene-2 hint and one under 3 shows the
	/// scene-3 unlock prompt; otherwise the scene loads.
	/// </summary>
	void EnterScene3() {
		int level = PublicData.GetLv (DataBinding.GetInt ("exp"));
			if ( level  < unlockLevel3 )
			{
				if(DataBinding.GetInt("UnlockedScene")<2)
				{UnlockScene.Instance.ShowHintScene(2);
					return;
				}
				if(DataBinding.GetInt("UnlockedScene")<3)
				{
					UnlockScene.Instance.ShowUnLockScene(3);
					return;
	
				}
			}

		PublicData.Scene_GoldAddtive=0.1f;
		Destroy(ChooseUI);
		PublicData.loadName = "Scene31";
		Application.LoadLevel("Loading");
	}
	/// <summary>
	/// Below level 30, an UnlockedScene under 3 shows the scene-3 hint and one under 4 shows the
	/// scene-4 unlock prompt.
	/// </summary>
	void EnterScene4() {
		int level = PublicData.GetLv (DataBinding.GetInt ("exp"));

		if ( level < unlockLevel4 )
		{if(DataBinding.GetInt("UnlockedScene")<3)
			{
				UnlockScene.Instance.ShowHintScene(3);
				return;
				
			}
			if(DataBinding.GetInt("UnlockedScene")<4)
			{
				UnlockScene.Instance.ShowUnLockScene(4);
				return;
				
			}
		}
		PublicData.Scene_GoldAddtive=0.15f;
		Destroy(ChooseUI);
		PublicData.loadName = "Scene41";
		Application.LoadLevel("Loading");
	}
	
	/// <summary>
	/// Leaves the menu by loading Start through the Loading scene.
	/// </summary>
	void Back() {
		Destroy(ChooseUI);
		PublicData.loadName = "Start";
		Application.LoadLevel("Loading");
	}
	
	void OpenLead() {
	}
	#endregion
}
