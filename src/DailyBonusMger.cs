/*
 * Shows the daily bonus popup at most once per app run. ShowDailyBonusUI activates the root,
 * reveals one random item, replays the scale tween and shows the quit button after 1.5 s.
 * WaitForHintOver delays the popup until StopWaitHint clears the wait flag.
 */
using UnityEngine;
using System.Collections;

public class DailyBonusMger : MonoBehaviour {

	public TweenScale Ts ;
	public Transform mRootTs; 

	public Transform DailyGift;
	public Transform[] RandomItems;
	public Transform QuitTs ;

	public static DailyBonusMger Instance ;

	public Transform Titile2 ;

	/// <summary>
	/// This counter is static and starts at 1, so it survives scene reloads and allows a single
	/// showing per run.
	/// </summary>
	static int OpenThisTimes =1;
	void  Awake(){
		Instance = this ;
		

	}


	public  void ShowDailyBonusUI(){
		if (OpenThisTimes <= 0) return;
		OpenThisTimes--;
		mRootTs.gameObject.SetActive(true);
		SetRandomItem();
		Ts.Reset();
		Ts.Play(true);
		QuitTs.gameObject.SetActive(false);
		StartCoroutine("WaitshowQuit");
	}

	IEnumerator WaitshowQuit()
	{
		yield return new WaitForSeconds (1.5f);
			QuitTs.gameObject.SetActive(true);
	}






	public  void HideDailyBonusUi(){
		mRootTs.gameObject.SetActive(false);
	}
	private bool NeedWaitForHintDestory = true ;			// 是否等待右手指提示框执行完动画  


	/// <summary>
	/// Requires ChooseScene.Instance to be set before this object is enabled.
	/// </summary>
	void OnEnable () {
		DailyGift = ChooseScene.Instance.DailyGiftUITs;
	}

	///<summary>
	///等待右手指提示框执行完动画  
	///</summary>
	public void WaitForHintOver()
	{
		NeedWaitForHintDestory= true ;
		// Stopping the coroutine before restarting it keeps only one wait running.
		StopCoroutine("waithint");
		StartCoroutine("waithint");
	}
	public  void StopWaitHint(){
		NeedWaitForHintDestory = false;
	}
	/// <summary>
	/// 协程 等待右手指提示框执行完动画  
	/// </summary>
	/// <returns>The hint.</returns>
	IEnumerator waithint()
	{
		while(NeedWaitForHintDestory)
		{yield return 1 ;}
		DailyGift.gameObject.SetActive(true);
		ShowDailyBonusUI();
		
	}
	private void SetRandomItem()
	{
		HiadeAllItems();
		int MaxNum = RandomItems.Length ;

		// value is 1 to 9, and the modulo maps the draw into 0..MaxNum-1. For example, with 4
		// items and value 3, a draw of 7 from Range(0,12) picks index 3. At least one item is
		// required, or the modulo divides by zero.
		int value = Random.Range(1,10);
		int backValue = Random.Range(0,MaxNum* value) % MaxNum;

		RandomItems[backValue].gameObject.SetActive(true);
	}

	public void HiadeAllItems()
	{
		foreach (var item in RandomItems )
		{
			item.gameObject.SetActive(false);
		}
		Titile2.gameObject.SetActive(false);
	}

	void OnDisable(){

	}


}
