/*
 * Loads the scene named by PublicData.loadName additively and asynchronously, keeping a dot label
 * animated meanwhile. Start launches loadScene when NeedLoadScene is set, and Update polls the
 * stored AsyncOperation, destroying LoadUI and this object once it is done. FixedUpdate steps the
 * dot count through 0, 1, 2, 3 and back to 0 about every half second.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Scene loading.
/// 
/// Help the player wait loading scene
/// 
/// Use async mode.
/// </summary>
public class SceneLoading : MonoBehaviour {
	
	[SerializeField] 
	private GameObject LoadUI;

	[SerializeField]
	private bool NeedLoadScene=true;
	

	[SerializeField]
	private UILabel dotL;
	
	private int curDotNum;
	private float FixedTime=0.5F;
	
	private int Cnt;
	private float p;
	
	private AsyncOperation async;
		
	void Awake()
	{

	}
	
	void Start ()
	{
		if(NeedLoadScene)
		{
	    	StartCoroutine("loadScene");
		}
	}

	
	IEnumerator loadScene()
	{
		Debug.Log("PublicData.loadName = "+PublicData.loadName);
		
		async = Application.LoadLevelAdditiveAsync(PublicData.loadName);//return immediately, async
		yield return async;
	}
	
	void Update()
	{
		// async stays null until loadScene has called LoadLevelAdditiveAsync, so with
		// NeedLoadScene off, neither the loading UI nor this object is destroyed here.
		if(async!=null&&async.isDone) 
		{
			Destroy(LoadUI);
			Destroy(gameObject);
		}
	}
	
	void FixedUpdate()
	{
		if(FixedTime<0)
		{
			FixedTime=0.5F;
			DotPro();
		}
		else
		{
			FixedTime-=Time.fixedDeltaTime;
		}
	}
	
	private void DotPro()
	{
				curDotNum++;
			
			if(curDotNum>3)
			{
				curDotNum=0;
			}
		
			SetDot(curDotNum);
		
		
		
		Cnt++;
	}
	
	IEnumerator ShowLoading()
	{
		
		while(true)
		{
			Debug.LogError("XXXXXXX");
			curDotNum++;
			
			if(curDotNum>3)
			{
				curDotNum=0;
			}
			
			SetDot(curDotNum);
			

			yield return new WaitForSeconds(0.2F);
		}
	}
	
	private void SetDot(int n)
	{
		switch(n)
		{
				case 0:dotL.text=string.Empty;break;
				case 1:dotL.text=".";break;
				case 2:dotL.text="..";break;
				case 3:dotL.text="...";break;
				default:dotL.text="...";break;
		}
		
		
	}
}
