using UnityEngine;

public class PathPoint : MonoBehaviour {

	public float num = 0;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}		
			
	/// <summary>
	/// Only objects on layer 9 are told to turn, and they receive this point's num.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.layer == 9 ){
			other.SendMessage("Turn",num);
		}
	}
}
