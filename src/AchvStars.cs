/*
 * Shows zero to three achievement stars and animates the newest one. AddStar lights the first n
 * stars, replays the scale tween on star n and, 0.6 seconds later, spawns the asset loaded in
 * Start at that star's position, while SetStar only sets which stars are visible.
 */
using UnityEngine;

public class AchvStars : MonoBehaviour {
	
	[SerializeField]
	private UISprite starS1;
    [SerializeField]
	private UISprite starS2;
    [SerializeField]
	private UISprite starS3;
    [SerializeField]
	private GameObject star1;
    [SerializeField]
	private GameObject star2;
    [SerializeField]
	private GameObject star3;
	/// <summary>
	/// xing holds the Resources asset "xing", loaded once in Start; xingPo is the world position
	/// for the next spawn.
	/// </summary>
	private Object xing;
	private Vector3 xingPo;
	
	// Use this for initialization
	void Start () {
		
		xing = Resources.Load("xing");	
		
	}
	
	/// <summary>
	/// Values outside 0 to 3 leave all three stars as they were.
	/// </summary>
	void SetStar(int n)
	{
		switch(n)
		{
		case 0:
			starS1.alpha = 0;
			starS2.alpha = 0;
			starS3.alpha = 0;
			break;
		case 1:
			starS1.alpha = 1;
			starS2.alpha = 0;
			starS3.alpha = 0;
			break;
		case 2:
			starS1.alpha = 1;
			starS2.alpha = 1;
			starS3.alpha = 0;
			break;
		case 3:
			starS1.alpha = 1;
			starS2.alpha = 1;
			starS3.alpha = 1;
			break;
		}
		
	}
	
	/// <summary>
	/// Only 1, 2 and 3 do anything. Earlier stars are set straight to scale 116 while the newest
	/// restarts its TweenScale from scale 1, so only the new star animates.
	/// </summary>
	void AddStar(int n)
	{
		switch(n)
		{
		case 1:
			starS1.alpha = 1;
			starS2.alpha = 0;
			starS3.alpha = 0;
			star1.transform.localScale = new Vector3(1,1,1);
			star1.GetComponent<TweenScale>().Reset();
			star1.GetComponent<TweenScale>().Play(true);
			xingPo = star1.transform.position;
			Invoke("Xing", 0.6f);
			break;
		case 2:
			starS1.alpha = 1;
			starS2.alpha = 1;
			starS3.alpha = 0;			
			star1.transform.localScale = new Vector3(116,116,1);
			
			star2.transform.localScale = new Vector3(1,1,1);
			star2.GetComponent<TweenScale>().Reset();
			star2.GetComponent<TweenScale>().Play(true);
			xingPo = star2.transform.position;
			Invoke("Xing", 0.6f);
			break;
		case 3:
			starS1.alpha = 1;
			starS2.alpha = 1;
			starS3.alpha = 1;
			star1.transform.localScale = new Vector3(116,116,1);
			star2.transform.localScale = new Vector3(116,116,1);
			star3.transform.localScale = new Vector3(1,1,1);
			star3.GetComponent<TweenScale>().Reset();
			star3.GetComponent<TweenScale>().Play(true);
			xingPo = star3.transform.position;
			Invoke("Xing", 0.6f);
			break;
		}
	}
	
	/// <summary>
	/// Uses xingPo as it is when Xing runs, not as it was when the call was scheduled.
	/// </summary>
	void Xing()
	{
		Instantiate(xing , xingPo, Quaternion.identity);
	}
}
