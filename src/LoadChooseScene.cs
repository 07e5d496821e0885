/*
 * Builds the choose-scene objects from prefabs, one per frame, starting in Awake, then destroys
 * the loading UI. Awake runs the first instantiation and yields; OnEnable then finds the loading
 * UI by tag before the coroutine resumes, replacing any inspector value.
 */
using UnityEngine;
using System.Collections;

public class LoadChooseScene : MonoBehaviour {

	public GameObject ChooseMainObj;
	public GameObject LoadUIObj;
	public GameObject StoreMgrObj;
	public GameObject DailyBonusObj;
	public GameObject GoldHintObj;
	public GameObject StoreUIObj;
    public GameObject goldsSound;
	void Awake(){
		StartLoad ();
	}
	void Start () {
		
	}

	void Update () {
		
	}
	void OnEnable(){
		LoadUIObj = GameObject.FindWithTag ("ChoseLoadUI");

	}
    IEnumerator LoadPfb()
    {
        Instantiate(ChooseMainObj);
        yield return 1;
        GameObject storeMgr = (GameObject)Instantiate(StoreMgrObj);
        // Renamed so the instance has this exact name instead of the default "(Clone)" suffix.
        storeMgr.name = "PayWrapper_mm_Handler";
        yield return 1;
        Instantiate(DailyBonusObj);
        yield return 1;
        Instantiate(StoreUIObj);
        yield return 1;
        Instantiate(GoldHintObj);
        yield return 1;
		Instantiate(goldsSound);
        Destroy(LoadUIObj);
    }

	void StartLoad(){
		StartCoroutine ("LoadPfb");
	}
}
