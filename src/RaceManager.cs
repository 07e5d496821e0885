/*
 * Counts a race timer down from RaceTimeLen seconds into a label shown as minutes:seconds. The
 * countdown restarts on each enable and pauses while PublicData.isGameSus is true.
 */
using UnityEngine;
using System.Collections;

public class RaceManager : MonoBehaviour {

	[SerializeField]
	private UILabel RaceTimeLabel;//race timeout label

	[SerializeField]
	private float RaceTimeLen=600.0F;

	void Start()
	{
		RaceTimeLabel.text=string.Empty;
	}
	
	void OnEnable()
	{
		StartCoroutine("StartRaceTimeClac");
	}
		
	private IEnumerator StartRaceTimeClac()
	{
		float elapsed=0;
		while(elapsed<RaceTimeLen)
		{
			// With 600 seconds total and 75.5 elapsed, 524.5 remain and the label shows 8:44.
			RaceTimeLabel.text=((int)((RaceTimeLen-elapsed)/60))+":"+((int)((RaceTimeLen-elapsed)%60)).ToString("00");
			if(!PublicData.isGameSus)
				elapsed+=Time.deltaTime;
			yield return 1;
		}
	}
}
