/*
 * Switches between two marker transforms and sets a fixed hint text for scene ids 3 and 2; any
 * other id leaves the markers and hint unchanged.
 */
using UnityEngine;

public class SceneUnlockCheck : MonoBehaviour {


	public Transform Dao4;
	public Transform Dao3;
	
	public UILabel hint;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public	void SetHintToUnluckScene(int SceneId)
	{
		switch(SceneId)
		{
			case 3:
			Dao4.gameObject.SetActive(true);
			Dao3.gameObject.SetActive(false);
				hint.text="开启条件：需解锁\n海底洞穴";
				break;
			case 2:
			Dao4.gameObject.SetActive(false);
			Dao3.gameObject.SetActive(true);
				hint.text="开启条件：需解锁\n海盗宝藏";
				break;
		}

	}
}
