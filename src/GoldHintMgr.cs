/*
 * Shows and hides a gold hint panel. Start picks StoreControl2 if it exists, otherwise
 * StoreControl, as the button's message target.
 */
using UnityEngine;

public class GoldHintMgr : MonoBehaviour {
	public static GoldHintMgr Instance;
	public Transform Root;
	public TweenScale Ts;
	[HideInInspector]
	public GameObject GotoStoreObj;
	public UIButtonMessage GotoStoreBevt;
	void Awake(){
		Instance = this;
	}
	void Start () {
		if(StoreControl2.Instance){
			GotoStoreObj = StoreControl2.Instance.gameObject;
		}else{
			GotoStoreObj = StoreControl.Instance.gameObject;
		}
		GotoStoreBevt.target = GotoStoreObj;
	}
	
	void Update () {
		
	}

	public void ShowGoldHint(){
		Root.gameObject.SetActive (true);
		// Reset before Play restarts the scale tween from its beginning on every showing.
		Ts.Reset ();
		Ts.Play (true);
	}
	public void Quit(){
		Root.gameObject.SetActive (false);
	}
}
