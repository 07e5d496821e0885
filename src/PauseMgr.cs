/*
 * Syncs the shake and touch-fishing toggle buttons on each enable, from SoundManager's ShakeOn and
 * the TouchFish pref. Each setter swaps which of its two buttons is visible and writes the choice
 * through to SoundManager, or to netControl and the pref.
 */
using UnityEngine;

		public class PauseMgr : MonoBehaviour {
			public GameObject MusicOffB;
			public GameObject MusicOnB;
		public GameObject TouchFinshingOnB;
		public GameObject TouchFishingOffB;
		public static PauseMgr Instance;
		void Awake(){
				Instance = this;
			
		}
		void OnEnable () {
		Debug.LogError ("Touch3 = " + DataBinding.GetInt ("TouchFish"));
				// Calling the setters here re-applies the stored state to the buttons and their
				// targets.
				if (SoundManager.GetInstance ().ShakeOn)
			ShakeOn ();
		else
			ShakeOff ();
		if (DataBinding.GetInt ("TouchFish") == 1) {
				TouchFinshingOn ();
		} else {
				TouchFinshingOff ();
		}
		}
		public void ShakeOn(){
			// When shake is on, MusicOffB is shown and MusicOnB hidden; ShakeOff does the reverse.
			NGUITools.SetActive (MusicOffB, true);
			NGUITools.SetActive (MusicOnB, false);
			SoundManager.GetInstance ().SetShakeOn (true);
		}
		public void ShakeOff(){
			NGUITools.SetActive (MusicOffB, false);
			NGUITools.SetActive (MusicOnB, true);
			SoundManager.GetInstance ().SetShakeOn (false);
		}
	public void TouchFinshingOn(){
		netControl.Instance.TouchFinshingOn = true;
		TouchFinshingOnB.gameObject.SetActive(true);
		TouchFishingOffB.SetActive (false);
				DataBinding.SetInt ("TouchFish", 1);
		Debug.LogError ("111111111111222222222");
	}
	public void TouchFinshingOff(){
		Debug.LogError("111111111111");
		netControl.Instance.TouchFinshingOn = false;
		TouchFinshingOnB.SetActive(false);
		TouchFishingOffB.SetActive (true);
		DataBinding.SetInt ("TouchFish", 0);
		
		
	}
}
