/*
 * Singleton, set in Awake, that holds water and PaiShow audio sources for other scripts.
 */
using UnityEngine;

public class SoundData : MonoBehaviour {
	
	public static SoundData Instance;
	public AudioSource Waters;
	public AudioSource Waters2;
	public AudioSource Waters22;
	public AudioSource PaiShow;
	void Awake(){
		Instance =this;
	}
	void Start () {
		
	}
	
	void Update () {
		
	}
}
