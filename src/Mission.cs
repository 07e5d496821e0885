/*
 * Runs timed collection missions. After a random delay, SetMission picks a new mission type and
 * sets its target, time limit and reward. It hides every icon and, 0.5 s later, calls
 * StartMission. StartMission shows one icon, zeroes the matching PublicData counter and starts a
 * scale tween; 2 s after that, StartCount sets PublicData.isMissionON. Update then counts down the
 * time, copies the counter into curStep through GetCount and ends the mission by success or
 * timeout. Success runs Award and the Jinbi1→Jinbi2→Jinbi3 coin chain before MissionEnd.
 * PublicData.isMissionON and isMissionPresent are the shared state that gates each phase.
 */
using UnityEngine;

public class Mission : MonoBehaviour {

	/// <summary>
	/// Selects the goal: 0 is the jinyu counter, 9 is the gold counter, and every other value is
	/// the fish counter with the same number.
	/// </summary>
	int missionTyp;
	/// <summary>
	/// Seconds left before the next mission while none is running; Start and every SetMission call
	/// overwrite the initial 20.
	/// </summary>
	float missionIntervel = 20.0f;
	int curStep;
	int totalStep;
	float missionTime;
	float award;
	/// <summary>
	/// Inclusive upper bound for mission types; with the default 9, types 0–9 occur, and 10–14 need
	/// a larger value.
	/// </summary>
	public int missionRange = 9;
	
	[SerializeField] GameObject jinyuIcon;
	[SerializeField] GameObject fishIcon1;
	[SerializeField] GameObject fishIcon2;
	[SerializeField] GameObject fishIcon3;
	[SerializeField] GameObject fishIcon4;
	[SerializeField] GameObject fishIcon5;
	[SerializeField] GameObject fishIcon6;
	[SerializeField] GameObject fishIcon7;
	[SerializeField] GameObject fishIcon8;
	[SerializeField] GameObject fishIcon10;
	[SerializeField] GameObject fishIcon11;
	[SerializeField] GameObject fishIcon12;
	[SerializeField] GameObject fishIcon13;
	[SerializeField] GameObject fishIcon14;
	[SerializeField] GameObject goldIcon;
	
	[SerializeField] UILabel timeL;
	[SerializeField] UILabel curStepL;
	[SerializeField] UILabel totalStepL;
	void Start () 
	{
		// Integer Random.Range excludes its maximum, so the type is 0..missionRange and the first
		// interval is 80–139 s.
		missionTyp = Random.Range(0,missionRange + 1);
		missionIntervel = Random.Range(80,140);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// While the game is not started or is suspended, both the mission timer and the interval
		// timer are frozen.
		if (!PublicData.isStart) return;
		if (PublicData.isGameSus) return;

		if (PublicData.isMissionON)
		{
			if (missionTime > 0)
			{
				missionTime -= Time.deltaTime;
				SetTimeL(missionTime);
				
				GetCount();
				

				// This is curStep ≥ totalStep; an overshoot, such as 31 of 30, is displayed
				// clamped to 30.
				if (curStep > totalStep-1)
				{
					timeL.text = "Finished!";
					curStep = totalStep;
					
					// The flag is cleared before Award so that later frames skip this branch and
					// the reward is paid once.
					PublicData.isMissionON = false;
					Award();
				}
				curStepL.text = curStep.ToString();
			}
			else
			{
				PublicData.isMissionON = false;
				MissionEnd();
			}
		}
		else
		{
			if (missionIntervel > 0)
			{
				missionIntervel -= Time.deltaTime;
			}
			else
			{
				SetMission();
				// The interval only runs down on frames when no mission is active, so 125 s pass
				// between missions, not counting their play time.
				missionIntervel = 125f;
			}
		}
	}
	
	void GetCount()
	{
		switch (missionTyp) {
		case 0:
			curStep = PublicData.jinyuCount;
			break;
		case 1:
			curStep = PublicData.fish1Count;
			break;
		case 2:
			curStep = PublicData.fish2Count;
			break;
		case 3:
			curStep = PublicData.fish3Count;
			break;
		case 4:
			curStep = PublicData.fish4Count;
			break;
		case 5:
			curStep = PublicData.fish5Count;
			break;
		case 6:
			curStep = PublicData.fish6Count;
			break;
		case 7:
			curStep = PublicData.fish7Count;
			break;
		case 8:
			curStep = PublicData.fish8Count;
			break;
		case 9:
			curStep = PublicData.goldCount;
			break;
		case 10:
			curStep = PublicData.fish10Count;
			break;
		case 11:
			curStep = PublicData.fish11Count;
			break;
		case 12:
			curStep = PublicData.fish12Count;
			break;
		case 13:
			curStep = PublicData.fish13Count;
			break;
		case 14:
			curStep = PublicData.fish14Count;
			break;
		}
	}
	
	void MissionEnd()
	{
    	// Plays the scale tween in reverse, clears the presence flag and blanks the timer text;
    	// this runs on both timeout and success.
    	gameObject.GetComponent<TweenScale>().Play(false);
    	PublicData.isMissionPresent = false;
		timeL.text = string.Empty;
	
	}
	
	void SetTimeL(float s)
	{
		// Whole seconds are split into minutes and seconds; for example, 125.7 becomes "02:05".
		int m = ((int)s)/60;
		int n = ((int)s)%60;
		timeL.text = m.ToString("00")+":"+n.ToString("00");
	}
	
	void SetMission()
	{
		// The step is always 1..missionRange modulo missionRange+1, so the type always changes;
		// for example, with range 9, type 7 and a roll of 5, (7+5)%10 = 2.
		missionTyp += Random.Range(1,missionRange + 1);
		missionTyp = missionTyp % (missionRange + 1);
		
		switch (missionTyp) {
		case 0:
			curStep = 0;
			totalStep = 30;
			missionTime = 120;
			award = 350;
			break;
		case 1:

			curStep = 0;
			totalStep = 40;
			missionTime = 180f;
			award = 400f;
			break;
		case 2:

			curStep = 0;
			totalStep = 30;
			missionTime = 150f;
			award = 600f;
			break;
		case 3:
		
			curStep = 0;
			totalStep = 10;
			missionTime = 90f;
			award = 600f;
			break;
		case 4:

			curStep = 0;
			totalStep = 15;
			missionTime = 120;
			award = 700f;
			break;
		case 5:

			curStep = 0;
			totalStep = 4;
			missionTime = 120;
			award = 800f;
			break;
		case 6:

			curStep = 0;
			totalStep = 2;
			missionTime = 90f;
			award = 1200f;
			break;
		case 7:

			curStep = 0;
			totalStep = 8;
			missionTime = 180f;
			award = 800f;
			break;
		case 8:

			curStep = 0;
			totalStep = 4;
			missionTime = 180f;
			award = 1200f;
			break;
		case 9:

			curStep = 0;
			totalStep = 1000;
			missionTime = 60f;
			award = 240f;
			break;
		case 10:

			curStep = 0;
			totalStep = 10;
			missionTime = 240f;
			award = 800f;
			break;
		case 11:

			curStep = 0;
			totalStep = 20;
			missionTime = 120f;
			award = 600f;
			break;
		case 12:

			curStep = 0;
			totalStep = 30;
			missionTime = 180f;
			award = 500f;
			break;
		case 13:

			curStep = 0;
			totalStep = 20;
			missionTime = 240;
			award = 800f;
			break;
		case 14:

			curStep = 0;
			totalStep = 8;
			missionTime = 270f;
			award = 1000f;
			break;
		}
		totalStepL.text = totalStep.ToString();
		curStepL.text = "0";

		// All icons are hidden first, so only the one StartMission enables is visible.
		NGUITools.SetActive(jinyuIcon, false);
		NGUITools.SetActive(fishIcon1, false);
		NGUITools.SetActive(fishIcon2, false);
		NGUITools.SetActive(fishIcon3, false);
		NGUITools.SetActive(fishIcon4, false);
		NGUITools.SetActive(fishIcon5, false);
		NGUITools.SetActive(fishIcon6, false);
		NGUITools.SetActive(fishIcon7, false);
		NGUITools.SetActive(fishIcon8, false);
		NGUITools.SetActive(fishIcon10, false);
		NGUITools.SetActive(fishIcon11, false);
		NGUITools.SetActive(fishIcon12, false);
		NGUITools.SetActive(fishIcon13, false);
		NGUITools.SetActive(fishIcon14, false);
		NGUITools.SetActive(goldIcon, false);
		// 成就出现
		PublicData.isMissionPresent = true;
		Invoke("StartMission", 0.5f);

	}
	
	void StartMission()
	{
		// The counter is zeroed here, so catches in the 2 s before StartCount already add to
		// progress.
		switch (missionTyp)
		{
		case 0:
			NGUITools.SetActive(jinyuIcon, true);
			PublicData.jinyuCount = 0;
			break;
		case 1:
			NGUITools.SetActive(fishIcon1, true);
			PublicData.fish1Count = 0;
			break;
		case 2:
			NGUITools.SetActive(fishIcon2, true);
			PublicData.fish2Count = 0;
			break;
		case 3:
			NGUITools.SetActive(fishIcon3, true);
			PublicData.fish3Count = 0;
			break;
		case 4:
			NGUITools.SetActive(fishIcon4, true);
			PublicData.fish4Count = 0;
			break;
		case 5:
			NGUITools.SetActive(fishIcon5, true);
			PublicData.fish5Count = 0;
			break;
		case 6:
			NGUITools.SetActive(fishIcon6, true);
			PublicData.fish6Count = 0;
			break;
		case 7:
			NGUITools.SetActive(fishIcon7, true);
			PublicData.fish7Count = 0;
			break;
		case 8:
			NGUITools.SetActive(fishIcon8, true);
			PublicData.fish8Count = 0;
			break;
		case 9:
			NGUITools.SetActive(goldIcon, true);
			PublicData.goldCount = 0;
			break;
		case 10:
			NGUITools.SetActive(fishIcon10, true);
			PublicData.fish10Count = 0;
			break;
		case 11:
			NGUITools.SetActive(fishIcon11, true);
			PublicData.fish11Count = 0;
			break;
		case 12:
			NGUITools.SetActive(fishIcon12, true);
			PublicData.fish12Count = 0;
			break;
		case 13:
			NGUITools.SetActive(fishIcon13, true);
			PublicData.fish13Count = 0;
			break;
		case 14:
			NGUITools.SetActive(fishIcon14, true);
			PublicData.fish14Count = 0;
			break;
		}
		gameObject.GetComponent<TweenScale>().Play(true);
		// The countdown starts only once StartCount sets isMissionON, 2 s after the tween begins.
		Invoke("StartCount",2.0f);
	}
	
	void StartCount()
	{
		PublicData.isMissionON = true;
	}
	
	void Award()
	{
		Instantiate(Resources.Load("xing"),transform.position,Quaternion.identity);
		// The award sound needs both the music flag and the sound flag to be on.
		if(PublicData.isMusicOn && SoundManager.GetInstance().SoundOn) {
			GameObject.Find("awards").GetComponent<AudioSource>().Play();
		}
		// Three coins are spawned 0.1 s apart (0.4, 0.4, then the mission award), and MissionEnd
		// follows 1 s after the third.
		Jinbi1();
	}
	
	void Jinbi1()
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("gold"),transform.position,Quaternion.identity);
		go.SendMessage("SetGold",0.4f);
		Invoke("Jinbi2",0.1f);
	}
	
	void Jinbi2()
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("gold"),transform.position,Quaternion.identity);
		go.SendMessage("SetGold",0.4f);
		Invoke("Jinbi3",0.1f);
	}
	
	void Jinbi3()
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("gold"),transform.position,Quaternion.identity);
		go.SendMessage("SetGold",award);
		Invoke("MissionEnd",1f);
	}
}
