/*
 * On awake, instantiates the ChooseLoadUI prefab from Resources' Load folder.
 */
using UnityEngine;

public class LoadAnim : MonoBehaviour {

	void Awake(){
		Instantiate (Resources.Load ("Load/ChooseLoadUI"));
	}
}
