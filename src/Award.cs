/*
 * Runs a three-chest reward popup. Ini pauses play through PublicData.isGameSus, shows the gray
 * backdrop, scales the panel to full size and picks one of three reward kinds at random. The first
 * of Baohe1, Baohe2 or Baohe3 to run plays a star effect, opens that chest, records its position
 * and schedules Awards; clearing isBaohe blocks any later pick. Awards plays the sound, spawns the
 * chosen reward at the chest, then schedules Close. Close resets the chests, clears the pause and
 * super-fish flags and deactivates the panel.
 */
using UnityEngine;

public class Award : MonoBehaviour {
	
	[SerializeField]
	private GameObject bh1;
	[SerializeField]
	private GameObject bh2;
	[SerializeField]
	private GameObject bh3;
	[SerializeField]
	private GameObject grayback;
	[SerializeField]
	private GameObject xing;
	[SerializeField]
	private GameObject hintM;	// 显示宝盒信息弹出框  
	[SerializeField]
	private TweenScale hintTw;	// 宝盒信息显示动画  

	[SerializeField]
	private AudioSource aws;
	
    /// <summary>
    /// True only from Ini until the first chest is picked, so each round opens exactly one chest.
    /// </summary>
    private bool isBaohe;
	/// <summary>
	/// Position of the opened chest; Awards and the reward methods spawn their effects here.
	/// </summary>
	private Vector3 awPo;
	private int awardT;
	public static Award Instance;

	void Awake()
	{
		Instance  = this ;
	}
	void Start () {
	
	}
	
	void  Ini(){
		PublicData.isGameSus = true;
		isBaohe = true;
		grayback.SetActive(true);
		// The int overload of Random.Range excludes the upper bound, so awardT is 1, 2 or 3,
		// matching the three cases in Awards.
		awardT = Random.Range(1,4);
		transform.localScale = new Vector3(1,1,1);
		hintTw.Play(true);
	}
	//重置宝盒
	void Reset(){
		bh1.SendMessage ("Reset");
		bh2.SendMessage ("Reset");
		bh3.SendMessage ("Reset");
		hintTw.Reset();
	}
	//关闭奖励UI  
	void Close(){
		grayback.SetActive(false);
		// Close hides the panel by shrinking it to 0.0001 scale; Ini restores it to 1.
		transform.localScale = new Vector3(0.0001f,0.0001f,0.0001f);
		Reset();
		PublicData.isGameSus = false;
		PublicData.isSuperFish = false;
		gameObject.SetActive(false);
		

	}
	//获得奖励-------------------------

	void Baohe1(){
		if(isBaohe){
			Instantiate(xing,bh1.transform.position,Quaternion.identity);
			bh1.SendMessage("Open");
			awPo = bh1.transform.position;
			// Awards runs 0.3 s later and reads awPo, which is set on the line above.
			Invoke("Awards",0.3f);
			isBaohe = false;
		}
	}
	void Baohe2(){
		if(isBaohe){
			Instantiate(xing,bh2.transform.position,Quaternion.identity);
			bh2.SendMessage("Open");
			awPo = bh2.transform.position;
			Invoke("Awards",0.3f);
			isBaohe = false;
		}
	}
	void Baohe3(){
		if(isBaohe){
			Instantiate(xing,bh3.transform.position,Quaternion.identity);
			bh3.SendMessage("Open");
			awPo = bh3.transform.position;
			Invoke("Awards",0.3f);
			isBaohe = false;
		}
	}
	
	void Awards(){
		// 宝盒开启音效  
		if(SoundManager.GetInstance().SoundOn)
			aws.Play();
		
		switch(awardT){
		case 1:GoldPack1(); break;
		case 2:GoldPack2();break;
		case 3:Daoju();break;
		}
		// Close runs one second after the rewards spawn, so they stay visible that long.
		Invoke("Close",1f);
	}
	//奖励1
	void GoldPack1(){
		GameObject Dj = (GameObject)Instantiate(Resources.Load("daojuAdd"),awPo,Quaternion.identity);
		// Both gold packs also spawn the daojuAdd effect with the fixed value 4.
		Dj.SendMessage("SetDaoju",4);
		// The int bounds give 1000 to 1500 inclusive; the result is stored as a float before it is
		// passed to SetGold.
		float n = Random.Range(1000,1501);
		GameObject GoldShow = (GameObject)Instantiate(Resources.Load("gold"),awPo,Quaternion.identity);
		GoldShow.SendMessage("SetGold",n);
	}
	//奖励2
	void GoldPack2(){
		GameObject Dj = (GameObject)Instantiate(Resources.Load("daojuAdd"),awPo,Quaternion.identity);
		Dj.SendMessage("SetDaoju",4);
		float n = Random.Range(3000,4001);
		GameObject GoldShow = (GameObject)Instantiate(Resources.Load("gold"),awPo,Quaternion.identity);
		GoldShow.SendMessage("SetGold",n);
	}
	//3
	void Daoju(){
		int daojuTyp = Random.Range(1,4);
		GameObject Dj = (GameObject)Instantiate(Resources.Load("daojuAdd"),awPo,Quaternion.identity);
		Dj.SendMessage("SetDaoju",daojuTyp);

		int count = 0;
		switch(daojuTyp){
		// Each case reads the stored count, adds one and writes it back; a missing key reads as 0,
		// so the first award stores 1.
		case 1:count = DataBinding.GetInt("jn_slow");count++;DataBinding.SetInt("jn_slow",count);break;
		case 2:count = DataBinding.GetInt("jn_morefish"); count++;DataBinding.SetInt("jn_morefish",count);break;
		case 3:count =	DataBinding.GetInt("jn_moregold");count++;DataBinding.SetInt("jn_moregold",count);break;
		}

		// Requires an active object named GameControl, because GameObject.Find returns null when
		// no such object exists.
		GameObject.Find("GameControl").SendMessage("RefreshJN");
	}
}
