/*
 * Loads scene index 1 asynchronously, mirrors its progress on a slider, and destroys itself when
 * done.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	AsyncOperation async;
	[SerializeField] UISlider loadS;
	void Start () {
		loadS.sliderValue = 0;
		StartCoroutine (loadScene ());
		
	}

	IEnumerator loadScene(){
		async = Application.LoadLevelAsync (1);
		yield return async;
	}

	void Update () {
		loadS.sliderValue = async.progress;
		if (async.isDone) {
			Destroy(gameObject);
		}
	}
}
