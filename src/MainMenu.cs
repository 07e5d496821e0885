/*
 * Runs the title screen. Awake first removes objects tagged "en" or "jp", resizes objects tagged
 * "scale" to the screen's aspect ratio and reports the score, then writes default saved values on
 * first launch. Start makes each on/off sprite pair match SoundManager's music, sound and shake
 * flags. Sound, Music and Shake flip one of those flags and swap its sprites. StartGame turns on
 * the loading camera and loads the "Choose1" scene in the background. None of these handlers is
 * called from inside this class.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {
	[SerializeField]	private GameObject StartUI;
	[SerializeField]	private Camera LoadCamera;
	[SerializeField]	private Material gcHead;
	[SerializeField]	private UILabel userNameL;

	/// <summary>
	/// Each setting has a coloured sprite and a gray one; after Start or a toggle, exactly one
	/// sprite of each pair has alpha 1.
	/// </summary>
	public UISprite MusicSp;
	public UISprite SoundSp;
	public UISprite ShakeSp;
	public UISprite MusicSpGray;
	public UISprite SoundSpGray;
	public UISprite ShakeSpGray;
	private Texture2D headTexture;

	// Use this for initialization
	void Start () 
	{
		SoundManager.GetInstance().InitMusic();
		// The three blocks are independent; each copies one SoundManager flag onto its sprite
		// pair.
		if (SoundManager.GetInstance().MusicOn)
		{
			MusicSp.alpha = 1;
			MusicSpGray.alpha = 0;
		}
		else
		{
			MusicSp.alpha = 0;
			MusicSpGray.alpha = 1;
		}
		
		if (SoundManager.GetInstance().SoundOn)
		{
			SoundSp.alpha = 1;
			SoundSpGray.alpha = 0;
		}
		else
		{
			SoundSp.alpha = 0;
			SoundSpGray.alpha = 1;
		}
		
		if (SoundManager.GetInstance().ShakeOn)
		{
			ShakeSp.alpha = 1;
			ShakeSpGray.alpha = 0;
		}
		else
		{
			ShakeSp.alpha = 0;
			ShakeSpGray.alpha = 1;
		}
		
	}
	
	void Localize()
	{
		// Every object with either tag is destroyed on each Awake, so none of them survive in this
		// scene.
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("en"))
		{
			Destroy(go);
		}
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("jp"))
		{
			Destroy(go);
		}
		
		// for iPHoneX
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("scale"))
		{
			// The factor is (2048/1536)·(width/height), so it is 1 on a 1536x2048 screen; on a
			// 1125x2436 screen it is 2048·1125/(1536·2436) ≈ 0.62, which shrinks x and y equally.
			go.transform.localScale
			    = new Vector3(2048f * Screen.width / (1536f * Screen.height)
			                  , 2048f * Screen.width / (1536f * Screen.height)
			                  , 1);
		}
		
		// push to GameCenter
		PublicData.ReportScore();
	}

	/************  Initiate *************/
	void Awake(){
		// Localize runs on every Awake, before the first-launch check below.
		Localize();
		
		// 存储信息记录
		if (PlayerPrefs.GetInt("isExist") != 1) // not exist, so initialize
		{
			PlayerPrefs.SetInt("isExist",1);
			PlayerPrefs.SetInt("scInfo1",1);
			PlayerPrefs.SetInt("scInfo2",1);
			PlayerPrefs.SetInt("scInfo3",1);
			PlayerPrefs.SetInt("scInfo4",1);
			PlayerPrefs.SetString("userName","null");
			PlayerPrefs.SetString("userPhotoPath","null");
			
			// DataBinding
			DataBinding.SetInt("isUserLogin", 0);
			DataBinding.SetInt("gameCount", 0);
			DataBinding.SetInt("isInfo", 0);
			DataBinding.SetInt("isMute", 0);
			
			DataBinding.SetInt("gold", 6500);
			
			DataBinding.SetInt("curPaiT", 0);
			
			DataBinding.SetInt("exp", 0);
			PlayerPrefs.SetFloat("move_sen",0.2f);
			PlayerPrefs.SetFloat("fish_sen",0.7f);	
			
			DataBinding.SetInt("share", 3);
			DataBinding.SetInt("isRate", 0);
			// Achv0 to Achv15 minus index 9 gives 15 "_s" keys and 15 "_g" keys; the fishCount
			// loop writes all 16 keys, fishCount0 to fishCount15.
			for (int i = 0; i < 16; i ++)
			{
				if (i == 9)
					continue;
				DataBinding.SetInt("Achv"+i+"_s", 0);
			}
			
			for (int i = 0; i < 16; i ++)
			{
				if (i == 9)
					continue;
				DataBinding.SetInt("Achv"+i+"_g", 0);
			}
			
			for (int i = 0; i < 16; i ++)
			{
				DataBinding.SetInt("fishCount"+i, 0);
			}
			
			DataBinding.SetInt("pai2", 0);
			DataBinding.SetInt("pai3", 0);
			DataBinding.SetInt("pai4", 0);
			DataBinding.SetInt("pai5", 0);
			DataBinding.SetInt("pai6", 0);
			DataBinding.SetInt("pai7", 0);
			
			// 技能初始开启slow
			DataBinding.SetInt("jn_slow", 1);
			DataBinding.SetInt("jn_morefish", 1);
			DataBinding.SetInt("jn_moregold", 1);

			//Sounds
			DataBinding.SetInt("MusicOn", 1);
			DataBinding.SetInt("SoundOn", 1);
			DataBinding.SetInt("ShakeOn", 0);
			DataBinding.SetInt("UnlockedScene", 1);
			DataBinding.SetInt("HasGivenFreeGoldTimes", 0);
		}
	}

	void StartGame()
	{
		AboutGame.Instance.LoadingCam.enabled = true;
		// loadName must be set before the coroutine starts, because loadScene reads it.
		PublicData.loadName = "Choose1";
		StartCoroutine("loadScene");
	}
	private IEnumerator loadScene()
	{
		// The coroutine yields until the scene has finished loading in the background.
		AsyncOperation async = Application.LoadLevelAsync(PublicData.loadName);
		yield return async;
	}
	private IEnumerator Loading()
	{
		AsyncOperation Asyn = Application.LoadLevelAsync("Loading");
		yield return Asyn;
	}

	void Sound()
	{
		// Sound, Music and Shake all follow one pattern: invert the current SoundManager flag,
		// then show the sprite that matches the new state.
		if (SoundManager.GetInstance().SoundOn)
		{
			SoundManager.GetInstance().SetSoundOn(false);
			SoundSp.alpha = 0;
			SoundSpGray.alpha = 1;
		}
		else
		{
			SoundManager.GetInstance().SetSoundOn(true);
			SoundSp.alpha = 1;
			SoundSpGray.alpha = 0;
		}
	}
	
	void Music()
	{
		if (SoundManager.GetInstance().MusicOn)
		{
			SoundManager.GetInstance().SetMusicOn(false);
			MusicSp.alpha = 0;
			MusicSpGray.alpha = 1;
		}
		else
		{
			SoundManager.GetInstance().SetMusicOn(true);
			MusicSp.alpha = 1;
			MusicSpGray.alpha = 0;
		}
	}

	void ShowAd(){
	}

	void Shake()
	{
		if (SoundManager.GetInstance().ShakeOn)
		{
			SoundManager.GetInstance().SetShakeOn(false);
			ShakeSp.alpha = 0;
			ShakeSpGray.alpha = 1;
		}
		else
		{
			SoundManager.GetInstance().SetShakeOn(true);
			ShakeSp.alpha = 1;
			ShakeSpGray.alpha = 0;
		}
	}
}
