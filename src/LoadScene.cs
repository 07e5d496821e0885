/*
 * Builds the game scene's runtime objects from prefabs in a fixed order, starting from Awake.
 * After the first object it waits 0.1 seconds, then adds one object per frame. It then parents the
 * pause UI under LoadMgr's node and hands its scaling panel to SceneControl. Finally it refreshes
 * gold if a goldRec exists and sets LoadMgr.LoadFinished.
 */
using UnityEngine;
using System.Collections;

public class LoadScene : MonoBehaviour {

	public GameObject GoldRewardObj;
	public GameObject NetGiftObj;
	public GameObject NetToolsGift;
	public GameObject GoldgiftUIObj;
	public GameObject StoreMgrObj;
	public GameObject GoldHintObj;
	public GameObject LeveUpObj;
	public GameObject DiaojuAddObj;
	public GameObject paoObj;
	public GameObject GoldLabeObj;
	public GameObject PauseUIObj;
	[HideInInspector]
	public Transform PauseUiParent;
	public GameObject UICenterObj;
	public GameObject FishPathobj;
	public GameObject DailyReward;
	void Awake(){
		StartLoad ();
	}
	void Start () {
		
	}
	
	void Update () {
		
	}
	void OnEnable(){
	}

	IEnumerator LoadPfb(){
		Instantiate(UICenterObj);
		yield return new WaitForSeconds(0.1f);
		Instantiate(FishPathobj);
		yield return 1;
		Instantiate (GoldRewardObj);
		yield return 1;
		Instantiate(NetGiftObj);
		yield return 1;
		Instantiate (NetToolsGift);
		yield return 1;
		Instantiate(GoldgiftUIObj);
		yield return 1;
		GameObject storeMgr = (GameObject)Instantiate(StoreMgrObj);
		// Renamed so the instance has this exact name instead of the default "(Clone)" suffix.
		storeMgr.name = "PayWrapper_mm_Handler";
		yield return 1;
		Instantiate(GoldHintObj);
		yield return 1;
		Instantiate(LeveUpObj);
		yield return 1;
		Instantiate(DiaojuAddObj);
		yield return 1;
		Instantiate(paoObj);
		yield return 1;
		Instantiate(DailyReward);
		yield return 1;

		GameObject pauseUi = (GameObject)Instantiate (PauseUIObj);
		pauseUi.transform.parent = LoadMgr.Instance.PauseUiParentNode;
		// Setting the parent keeps the world transform, so local position and scale are reset to
		// sit exactly on the node.
		pauseUi.transform.localPosition = Vector3.zero;
		pauseUi.transform.localScale = new Vector3(1,1,1);
		// ResumeM gets the first TweenScale found in the pause UI or its children, so the prefab
		// needs one.
		SceneControl.Instance.ResumeM = pauseUi.GetComponentInChildren<TweenScale> ().gameObject;
		yield return 1;

		if(goldRec.Instance){
			goldRec.Instance.RefreshGold ();
		}
		LoadMgr.Instance.LoadFinished =true;

	}
	void StartLoad(){
		StartCoroutine ("LoadPfb");
	}
}
