/*
 * Shows a free-coin popup in an online or offline form and pauses play through
 * PublicData.isGameSus. QiutNetGold adds 200 to the stored gold and QuitOfflineGold adds 100; each
 * then refreshes the StatusRight display if present, resumes play and hides the popup.
 * QuitFreeCoinsAndOffineGold only hides the popup, granting no gold and leaving the pause flag
 * set.
 */
using UnityEngine;


public class FreeCoins :  MonoBehaviour {
	[SerializeField]
	private Transform mRoot ;
	[SerializeField]
	private  TweenScale Tws ;
	public Transform NetGold ;
	public Transform OfflineGold ;
	public static FreeCoins  Instance;

	void  Awake(){

		Instance  = this ;


	}


	void OnEnable () {
	


	}
	public void ShowFreeCoinUi(){
		mRoot.gameObject.SetActive(true);
		NetGold.gameObject.SetActive(true);
		OfflineGold.gameObject.SetActive(false);
		PublicData.isGameSus = true ;
		Tws.Reset();
		Tws.Play(true);
	}
	public void ShowOffLineGold()
	{ 
		mRoot.gameObject.SetActive(true);
		OfflineGold.gameObject.SetActive(true);
		NetGold.gameObject.SetActive(false);
		PublicData.isGameSus = true ;
		Tws.Reset();
		Tws.Play(true);
	}

	public void QiutNetGold(){
		
		// A missing gold entry reads as 0, so the first grant stores 200.
		int gold = DataBinding.GetInt ("gold") ;
		gold+=200;
		DataBinding.SetInt("gold", gold);
		
		GameObject statusRight = GameObject.Find("StatusRight");
		
		
		// The display refresh is skipped when no StatusRight object exists; the gold is already
		// saved either way.
		if (statusRight) {
			statusRight.SendMessage("RefreshGold");
		}
		PublicData.isGameSus = false ;
		mRoot.gameObject.SetActive(false);

	}

	public  void QuitOfflineGold()
	{


		int gold = DataBinding.GetInt ("gold") ;
		gold+=100;
		DataBinding.SetInt("gold", gold);
		
		GameObject statusRight = GameObject.Find("StatusRight");
		
		
		if (statusRight) {
			statusRight.SendMessage("RefreshGold");
		}
		PublicData.isGameSus = false ;
		mRoot.gameObject.SetActive(false);
	}



	/// <summary>
	/// 退出
	/// </summary>
	public void QuitFreeCoinsAndOffineGold()
	{
		mRoot.gameObject.SetActive(false);


	}





}
