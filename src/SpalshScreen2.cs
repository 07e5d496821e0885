/*
 * Keeps the screen awake and loads the Start scene five seconds after its own Start runs.
 */
using UnityEngine;

public class SpalshScreen2 : MonoBehaviour
{
	public GameObject logo;
	// Use this for initialization
	
	void Start ()
	{
		Invoke ("loadMenuLevel", 5);
		//禁止休眠
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	//加载下一个界面（这里更改名称）
	void loadMenuLevel ()
	{
		Application.LoadLevel ("Start");
	}
	
	void Update()
	{
	}
}
