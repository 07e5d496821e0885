/*
 * Open plays both alpha tweens of a chest forward, and Reset rewinds them for the next round.
 */
using UnityEngine;

public class Baohe : MonoBehaviour {
	[SerializeField]
	private TweenAlpha closeS;
	[SerializeField]
	private TweenAlpha openS;

	void  Start () {
	
	}
	/// <summary>
	/// 宝盒开  
	/// </summary>
	void Open(){

		closeS.Play(true);
		openS.Play(true);
	}
	//重置
	void Reset(){
		closeS.Reset();
		openS.Reset();
	}
}
