/*
 * Runs a one-time tutorial, gated by the persisted isInfo flag, that steps curStep from 0 up to 8.
 * At each step it toggles hint objects, the net's touch-fishing mode and the global pause flag.
 * Touches handled in OnGUI and public callbacks such as TutorialOk go through EnterNextStep, which
 * starts the EnterStep coroutine to wait and then apply UpdateStep for the new step. Touch-fishing
 * choices are written to the TouchFish pref. Step 8 reads that pref back when it hands control to
 * SceneControl and destroys the tutorial.
 */
using UnityEngine;
using System.Collections;

public class InfoP : MonoBehaviour {
	
	[SerializeField] TweenScale hintTw;
	[SerializeField] TweenScale PauseTutorial;
		[SerializeField] Transform InfoToMoveNet;
        [SerializeField] Transform InfoFinished;
        [SerializeField] Transform InfoToCatchFish;
	[SerializeField] Transform mFish;
	[SerializeField] Transform mFish2;
	/// <summary>
	/// Current step. 0 waits for the first touch, 1 to 8 select the cases in UpdateStep, and it
	/// never goes past MaxStep.
	/// </summary>
	int curStep;
        [SerializeField] Transform ShakeToCatchFish;
        [SerializeField] Transform FishTrigger;
	[SerializeField] Transform Con;
	[SerializeField] Transform TutorialBack;
	[SerializeField] Transform StepOver;
	[SerializeField] Transform TouchFishingOnB;
	[SerializeField] Transform TouchFishingOffB;
	[SerializeField] Transform TutorialStart;
	public static InfoP Instance;
	/// <summary>
	/// Public flag, set true in steps 1, 3 and 8 and false in step 2; this class only writes it.
	/// </summary>
	public bool canmove;
	int cnt;
	void Awake(){
		Instance = this;
		SoundManager.GetInstance ().InitMusic ();
	}
	
	void Start () {
		if (DataBinding.GetInt ("isInfo") == 0) {
			PublicData.IsTutorial=true;
				ResetInfo ();
				Invoke("InfoStart",0.5f);
				netControl.Instance.SetTuorialNetPos();
				SceneControl.Instance.enabled=false;
		// The flag is stored as soon as the tutorial starts, so a tutorial left partway is not
		// shown on the next launch.
		DataBinding.SetInt("isInfo",1);
		}
		else
		{
			SceneControl.Instance.enabled=true;
			PublicData.IsTutorial=false;
			// Returning players skip the tutorial entirely: SceneControl is re-enabled and this
			// object removed.
			Destroy(gameObject);
		}
	}
	public void StartTutorial()
	{
		TutorialStart.gameObject.SetActive(true);
		netControl.Instance.ToturialFlip(true);
	}
	public void TutorialOk()
	{
		PauseTutorial.gameObject.SetActive(false);
		EnterNextStep();
	}
	/// <summary>
	/// Hides every hint and fish object, so only InfoStart and the steps turn them on.
	/// </summary>
	void ResetInfo(){
		InfoToMoveNet.gameObject.SetActive(false);
		InfoFinished.gameObject.SetActive(false);
		InfoToCatchFish.gameObject.SetActive(false);
		mFish.gameObject.SetActive(false);
		ShakeToCatchFish.gameObject.SetActive(false);
		FishTrigger.gameObject.SetActive(false);
		mFish2.gameObject.SetActive(false);
	}
	void InfoStart(){
	TutorialStart.gameObject.SetActive(true);
	curStep=0;

	hintTw.Reset ();
	hintTw.Play (true);
		
	}
	/// <summary>
	/// With MaxStep at 8, further advances at step 8 re-run step 8 instead of going past it.
	/// </summary>
	int MaxStep = 8;
	float touchCD = 1;

	void Update () {
		

	}

	/// <summary>
	/// OnGUI can run several times per frame. At step 0, EnterNextStep raises curStep to 1 at once,
	/// so a held touch advances only once. At step 2, every touch flips the net whenever CanFlip
	/// allows.
	/// </summary>
	void OnGUI(){
		if(Input.touchCount>0)
		{
			if(curStep==2)
			{
				if(netControl.Instance.CanFlip())
					netControl.Instance.ToturialFlip(false);
			}
		}

		if(Input.touchCount>0)
			if(curStep==0)
				EnterNextStep();
	}
	public void TouchFinshingOn(){
		netControl.Instance.TouchFinshingOn = true;
		TouchFishingOnB.gameObject.SetActive (true);
		TouchFishingOffB.gameObject.SetActive (false);
				DataBinding.SetInt ("TouchFish", 1);
		Debug.LogError ("Touch = " + DataBinding.GetInt ("TouchFish"));


	}
	public void TouchFinshingOff(){
		netControl.Instance.TouchFinshingOn = false;
		TouchFishingOnB.gameObject.SetActive (false);
		TouchFishingOffB.gameObject.SetActive (true);
		DataBinding.SetInt ("TouchFish", 0);
		Debug.LogError ("Touch2 = " + DataBinding.GetInt ("TouchFish"));
	}

	public void EnterNextStep(){
		Debug.LogError("11111");

		
		if (curStep < MaxStep) {
					curStep++;

					StartCoroutine ("EnterStep");
		} else {
			curStep=MaxStep;
					StartCoroutine ("EnterStep");
		}
	}
	IEnumerator EnterStep(){
		// Steps 3 and 5 wait a full second, the others 0.1 seconds. Since curStep has already been
		// raised, a second advance during the wait makes both coroutines apply the newer step.
		if (curStep == 3 || curStep == 5) {
						yield return new WaitForSeconds (1);
				} else {
						yield return new WaitForSeconds (0.1f);
				}
		
		UpdateStep ();
	}
	void UpdateStep(){
		// Every step sets the global pause flag, which stops Lin's gauge from filling; only step 8
		// clears it.
		PublicData.isGameSus = true;
		switch (curStep) {
		case 1:
				TutorialStart.gameObject.SetActive(false);
				canmove = true;
				TutorialBack.gameObject.SetActive(true);
				netControl.Instance.TouchFinshingOn = true;
				mFish.gameObject.SetActive (true);
			InfoToMoveNet.gameObject.SetActive(true);
			FishTrigger.gameObject.SetActive(true);
			break;
		case 2:
			canmove=false;
			InfoToMoveNet.gameObject.SetActive(false);
			InfoFinished.gameObject.SetActive(false);
			InfoToCatchFish.gameObject.SetActive(true);
			FishTrigger.gameObject.SetActive(false);
			break;
		case 3:
			InfoFinished.gameObject.SetActive(true);
		
			InfoFinished.GetComponent<UILabel>().text = "\n\n\n第三步：\n\n试试新的捞鱼方式,再次移动鱼网到小鱼位置";
			netControl.Instance.SetTuorialNetPos();
			InfoToCatchFish.gameObject.SetActive(false);
			canmove=true;
			FishTrigger.gameObject.SetActive(true);
			mFish2.gameObject.SetActive(true);
			break;
		case 4:
			InfoFinished.gameObject.SetActive(false);
			netControl.Instance.TouchFinshingOn = false;
			ShakeToCatchFish.gameObject.SetActive(true);
			break;
		case 5:
			ShakeToCatchFish.gameObject.SetActive(false);
			FishTrigger.gameObject.SetActive(false);
			Con.gameObject.SetActive(true);
			Con.gameObject.GetComponent<TweenAlpha>().Reset();
			Con.gameObject.GetComponent<TweenAlpha>().Play (true);
			// This also saves TouchFish as 1, so step 8 restores touch fishing as on unless the
			// off button is picked afterward.
			TouchFinshingOn();
			break;

		case 6:
			netControl.Instance.TouchFinshingOn = false;
			Con.gameObject.SetActive(false);
			TutorialBack.gameObject.SetActive(false);
			PauseTutorial.gameObject.SetActive(true);
			PublicData.IsTutorial=false;
			PauseTutorial.Reset();
			PauseTutorial.Play(true);
			break;
		case 7:
			PauseTutorial.gameObject.SetActive(false);
			TutorialBack.gameObject.SetActive(true);
			StepOver.gameObject.SetActive(true);
			break;
		case 8:

			DataBinding.SetInt("isInfo",1);
			
			// Destroy takes effect after the current frame, so the rest of this case still runs.
			Destroy(gameObject);
					PublicData.isGameSus = false;
			PublicData.IsTutorial=false;
			canmove=true;
			SceneControl.Instance.enabled=true;
			// Restores the player's saved touch-fishing choice, overriding the values the earlier
			// steps forced.
			if(DataBinding.GetInt("TouchFish")==1)
			{
				netControl.Instance.TouchFinshingOn=true;
			}
			else{
				netControl.Instance.TouchFinshingOn=false;
			}
			hintTw.gameObject.SetActive(false);

			break;
		default:
			break;
				}
		}
	/// <summary>
	/// Sets the pause flag and logs the step. Only step 1 changes objects, showing the first fish
	/// and hiding the move hint.
	/// </summary>
	void ShowInfo(int step){
		PublicData.isGameSus = true;
		Debug.LogError ("VVVVVVVVVVVVV=" + step);

		switch (step) {
		case 1:
			mFish.gameObject.SetActive(true);
			InfoToMoveNet.gameObject.SetActive(false);
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			break;
		case 6:
			break;
		case 7:
			break;
		case 8:
			break;
		case 9:
			break;
		case 10:
			break;
		default:
			break;
				}
		}
}
