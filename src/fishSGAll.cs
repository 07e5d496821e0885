/*
 * Moves a fish group left at speed × 0.01 × PublicData.speedRate units per second, and destroys it
 * after it has travelled 5 units.
 */
using UnityEngine;

public class fishSGAll : MonoBehaviour {

	float speedRate = 0.01f;
	public float speed = 50f;
	private float totalDis = 0f;
	void SetPathTyp(int t)
	{
		foreach(Transform c in transform) c.BroadcastMessage("SetPathTyp",t);
	}
	
	void Update () 
    {
		if(PublicData.isGameSus) return;
		transform.Translate(-1.0f*speed*speedRate*Time.deltaTime*PublicData.speedRate,0,0);
		totalDis += speed*speedRate*Time.deltaTime*PublicData.speedRate;
		// With speed 50 and a global rate of 1, that is 0.5 units/s, so the group is destroyed
		// after about 10 s.
		if(totalDis > 5.0f)
		{	
			Destroy (gameObject);
		}
	}
	
}
