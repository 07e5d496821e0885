/*
 * Broadcasts SetPathTyp, -1 or 1 at random, to this object and children.
 */
using UnityEngine;

public class fishG : MonoBehaviour {
	void Awake(){
		if(Random.Range(0,2)==0){
			gameObject.BroadcastMessage("SetPathTyp",-1f);	
		}else{
			gameObject.BroadcastMessage("SetPathTyp",1f);	
		}		
	}
}
