/*
 * Broadcasts a random SetPathTyp from 1 to Range to this object and children.
 */
using UnityEngine;

public class fishG2 : MonoBehaviour {	
	public int Range=10;
	void Awake(){		
		int pathTyp=Random.Range(1,Range+1);				
		gameObject.BroadcastMessage("SetPathTyp",pathTyp);		
	}
}
