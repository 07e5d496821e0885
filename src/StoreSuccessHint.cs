/*
 * Shows a success message in a pop-up that animates in and stays until HideSelf deactivates its
 * root.
 */
using UnityEngine;

public class StoreSuccessHint : MonoBehaviour {

	public static StoreSuccessHint Instance;
	[SerializeField]
	private Transform mRoot;
	[SerializeField]
	private TweenScale mtw;
	[SerializeField]
	private UILabel mInfolabel;
	
	void Awake(){
		Instance=this;	
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable(){
		
	}
	
	public void ShowInfo(string mInfo){
		mRoot.gameObject.SetActive(true);
		mInfolabel.text=mInfo;
		// Resets the tween before playing it, so every call restarts the animation from its start.
		mtw.Reset();
		mtw.Play(true);
	}
	
	public void HideSelf(){
		mRoot.gameObject.SetActive(false);
	}
}
