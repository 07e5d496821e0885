/*
 * Restores two sensitivity sliders from PlayerPrefs, which give 0 when unset, and turns slider
 * changes into net speed and flip limit.
 */
using UnityEngine;
using System.Collections;

public class LJYSetting : MonoBehaviour {
	[SerializeField] UISlider _moveSlider;
	[SerializeField] UISlider _fishSlider;
	[SerializeField] netControl _nC;

	
	void Start () {
		_nC = netControl.Instance;
		StartCoroutine("WaitForMoveSlideLoad");
	}
	 
	IEnumerator WaitForMoveSlideLoad(){
		// Yields a frame at a time until the move slider is assigned.
		while(_moveSlider==null){yield return 1;}
		_moveSlider.sliderValue = PlayerPrefs.GetFloat("move_sen");
		_fishSlider.sliderValue = PlayerPrefs.GetFloat("fish_sen");
	}
	
	void MoveSenChange(){
		PlayerPrefs.SetFloat("move_sen",_moveSlider.sliderValue);
		// Maps 0 to 1 linearly from min to max; 0.5 gives the midpoint speed.
		_nC.speed = PublicData.moveSen_min+(PublicData.moveSen_max-PublicData.moveSen_min)*PlayerPrefs.GetFloat("move_sen");
	}

	void FishSenChange(){
		PlayerPrefs.SetFloat("fish_sen",_fishSlider.sliderValue);
		// Inverted mapping: slider 0 gives fishSen_max, slider 1 gives fishSen_min.
		_nC.flipLimit = PublicData.fishSen_max-(PublicData.fishSen_max-PublicData.fishSen_min)*PlayerPrefs.GetFloat("fish_sen");
	}

}
