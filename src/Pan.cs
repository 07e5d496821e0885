/*
 * Drives one player's launcher: a tap near it fires the hook (gou) toward the tap, and Update
 * extends the hook past gouRange and then reels it in until Stop. Before the game starts, taps
 * toggle a ready state that tweens the start button, outer ring and buff bar and sends "Ready" or
 * "Cancel" to GameControl. Timed effects (double score, shield, reel speed, bigger hook, bomb)
 * count down in Update and are mirrored in PublicData flags. StartG, Again, Reset and Home clear
 * score and effects at different points of a round. Awake has to run before Start, because Start
 * hides the children that Awake looks up.
 */
using UnityEngine;

public class Pan : MonoBehaviour {

	private bool isDraged;
	
	public float upLimit;
	public float downLimit;

	/// <summary>
	/// 炮台角度修正
	/// </summary>
	public float comAngle;

	public int PanTyp;
	
	 [SerializeField]
	 private AudioSource shoots;
	
	//鱼钩
	private GameObject gou;
	
	
	private bool isForward;
	private bool isBack;
	
	//分数
	private GameObject scoreL;
	
	private GameObject waipan;
	
	public int score;
	
	private float gouSpeed=2400f;
	private float gouSpeed2=4800f;
	
	/// <summary>
	/// Equal to 1/1024. It turns the hook speeds into per-second steps, for example 2400/1024 ≈
	/// 2.34 units per second outward.
	/// </summary>
	private float speedScale=0.0009765625f;
	
	private float gouRange;
	private Camera _GameCamera;
	
	private bool isShoot;
	
	private Vector3 tp;
	
	private float tpDis=10;
	
	public bool isReady;
	
	private bool isFished;
	
	private GameObject sButton;
	private GameObject glow;
	private GameObject waipanGlow;
	
	private GameObject gameControl;
	
	private GameObject xueXian;
	
	private GameObject buffs;
	[SerializeField]
	private GameObject buff_double;
	[SerializeField]
	private GameObject buff_dun;
	[SerializeField]
	private GameObject buff_enhance;
	[SerializeField]
	private GameObject buff_speed;
	
	/// <summary>
	/// Prefab loaded in Awake and spawned at a tap while the launcher is bombed.
	/// </summary>
	private Object cha;

	//buffs
	private GameObject neipan;
	private GameObject waipanM;
	private GameObject bombM;
	
	
	//buff 持续时间
	private float doubleTime=10;
	private float dunTime=10;
	private float enhanceTime=10;
	private float speedTime=10;
	private float bombTime=5;
	
	//buff
	private bool isBombed;
	private bool isDun;
	private bool isDouble;
	private bool isEnhance;
	private bool isSpeed;
	
	
	private GameObject hintLabel;
	
	private GameObject hintL_en;
	private GameObject hintL_cn;
	
	/// <summary>
	/// The effect icons start at zero alpha rather than inactive, so the effect methods only need
	/// to set alpha to 1 to show them.
	/// </summary>
	void Start()
	{
		NGUITools.SetActive(scoreL,false);
		NGUITools.SetActive(glow,false);
		NGUITools.SetActive(waipanGlow,false);
		
		NGUITools.SetActive(xueXian,false);
		
		NGUITools.SetActive(hintLabel,false);
		
		buff_double.GetComponent<UISprite>().alpha=0;
		buff_dun.GetComponent<UISprite>().alpha=0;
		buff_speed.GetComponent<UISprite>().alpha=0;
		buff_enhance.GetComponent<UISprite>().alpha=0;
		
		NGUITools.SetActive(bombM,false);
	}

	/// <summary>
	/// Child paths must match the prefab hierarchy, because FindChild returns null for a missing
	/// child and reading .gameObject from it throws.
	/// </summary>
	void Awake()
	{
		// Uses integer arithmetic on the screen size: 1024×768 gives 2000, and 1920×1080 gives
		// 11520000/4320 = 2666 after truncation, so wider screens let the hook travel further.
		gouRange=2000*Screen.width*3/(Screen.height*4);
		hintLabel=transform.FindChild("hintLabel").gameObject;

		bombM=transform.FindChild("bomb").gameObject;
		
		neipan=transform.FindChild("neipan").gameObject;
		waipanM=transform.FindChild("waipan/waipanM").gameObject;
		
		gou=transform.FindChild("gou").gameObject;
		scoreL=transform.FindChild("ScoreL").gameObject;
		waipan=transform.FindChild("waipan").gameObject;
		
		buffs=transform.FindChild("buffs").gameObject;
		
		sButton=transform.FindChild("sButton").gameObject;
		glow=transform.FindChild("glow").gameObject;
		waipanGlow=transform.FindChild("waipan/waipanGlow").gameObject;
		
		hintL_en=transform.FindChild("hintLabel/hintL_en").gameObject;
		hintL_cn=transform.FindChild("hintLabel/hintL_cn").gameObject;
		
		gameControl=GameObject.Find("GameControl");
		
		xueXian=transform.FindChild("xuexian").gameObject;
		
		_GameCamera=GameObject.Find ("GameCamera").GetComponent<Camera>();
		
		cha=Resources.Load("cha");
		
		Localize();
	}
	
	/// <summary>
	/// Removes the English hint, so only the Chinese hint under hintLabel remains.
	/// </summary>
	private void Localize()
	{
		Destroy(hintL_en);
	}

	void Ini(){
		gameObject.GetComponent<TweenPosition>().Play(true);
	}
	
	/// <summary>
	/// Effect countdowns advance only while a game is started and not paused; the hook movement
	/// below runs regardless of those flags.
	/// </summary>
	void Update()
	{
		
		if(PublicData.isStart&&!PublicData.isGameSus)
		{
			
			if(isBombed)
			{
				// When bombTime drops below zero, the dimming set by ABomb is undone.
				bombTime-=Time.deltaTime;
				if(bombTime<0)
				{
					neipan.GetComponent<UISprite>().alpha=1;
					waipanM.GetComponent<UISprite>().alpha=1;
					isBombed=false;
				}
			}
			
			// Each station reads its own flags in AddScore, Bomb and the reel speed; the PublicData
			// flags are set and cleared alongside them.
			if(isDouble)
			{
				doubleTime-=Time.deltaTime;
				
				if(doubleTime<0)
				{
					buff_double.GetComponent<UISprite>().alpha=0;
					isDouble=false;
					PublicData.isDouble=false;
				}
			}
			
			if(isDun)
			{
				dunTime-=Time.deltaTime;
				
				if(dunTime<0)
				{
					buff_dun.GetComponent<UISprite>().alpha=0;
					isDun=false;
					PublicData.isDun=false;
				}
			}
			
			if(isSpeed)
			{
				speedTime-=Time.deltaTime;
				
				if(speedTime<0)
				{
					buff_speed.GetComponent<UISprite>().alpha=0;
					isSpeed=false;
					PublicData.isSpeed=false;
				}
			}
			
			if(isEnhance)
			{
				enhanceTime-=Time.deltaTime;
				
				if(enhanceTime<0)
				{
					buff_enhance.GetComponent<UISprite>().alpha=0;
					gou.transform.localScale=new Vector3(1,1,1);
					isEnhance=false;
					PublicData.isEnhance=false;
				}
			}
			
		}
		
		
		// Each outward step goes along the hook's own x axis, which Shoot aligned with the tap
		// direction. Once its local distance from the origin exceeds gouRange, the hook turns
		// back.
		if(isForward)
		{
			gou.transform.Translate(speedScale*gouSpeed*Time.deltaTime,0,0);
			if(Vector3.Distance(gou.transform.localPosition,new Vector3(0,0,0))>gouRange)
			{
				BackWard();
			}
		}
		
		if(isBack)
		{
			// Reel-in speed per second with speedScale 1/1024 is about 2.34 with a fish and 3.52
			// without, and twice these with the speed effect (gouSpeed2 = 4800).
			if(isFished)
			{
				if(isSpeed)
				gou.transform.Translate(-1*speedScale*gouSpeed2*Time.deltaTime,0,0);
				else
				gou.transform.Translate(-1*speedScale*gouSpeed*Time.deltaTime,0,0);
			}
			else
			{
				if(isSpeed)
				gou.transform.Translate(-1.5f*speedScale*gouSpeed2*Time.deltaTime,0,0);
				else
				gou.transform.Translate(-1.5f*speedScale*gouSpeed*Time.deltaTime,0,0);
			}
			// The shot ends once the hook is within 200 local units of the launch point that Shoot
			// sets.
			if(Vector3.Distance(gou.transform.localPosition,new Vector3(0,0,10))<200)
			{
				Stop();
			}
		}
		
	}
	
	/// <summary>
	/// Ignored until PublicData.isIni is set. During play, a press fires only when no shot is out;
	/// before the start, it toggles isReady; a release turns the glows off.
	/// </summary>
	void OnPress(bool isDown)
	{
		if(PublicData.isIni){
			if(isDown)
			{
				if(PublicData.isStart&&isReady&&!PublicData.isGameSus)
				{
					if(!isShoot)
					{
	
						// With touches, the first one within 0.8 world units of the launcher is
						// used and the loop stops there; touches farther away are ignored.
						if(Input.touchCount>0)
						{
							for(int i=0;i<Input.touchCount;i++)
							{
								tp=_GameCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x,Input.GetTouch(i).position.y,0));
								tpDis=Vector3.Distance(transform.position,tp);
								
								if(tpDis<0.8f)
								{
									// While bombed, a tap near the launcher drops the cha marker
									// just in front of the tap point and plays the error sound
									// instead of firing.
									if(!isBombed)
									{
										NGUITools.SetActive(glow,true);
										NGUITools.SetActive(waipanGlow,true);
										Shoot(tp-transform.position);
									}
									else
									{
										Instantiate(cha,tp+new Vector3(0,0,-0.01f),Quaternion.identity);
										if(PublicData.isMusicOn&&SoundManager.GetInstance().SoundOn)
										GameObject.Find("error_taps").GetComponent<AudioSource>().Play();
									}
									
									break;
								}
							}
						}
						
						else
						{
							// The mouse path uses the same 0.8-unit test, but it writes the
							// distance to the aLabel object and does not turn the glows on.
							tp=_GameCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0));
						
							tpDis=Vector3.Distance(transform.position,tp);
							
							GameObject.Find("aLabel").GetComponent<UILabel>().text=tpDis.ToString();
							
							if(tpDis<0.8f)
							{
								if(!isBombed)Shoot(tp-transform.position);
								else
								{
									Instantiate(cha,tp+new Vector3(0,0,-0.01f),Quaternion.identity);
									if(PublicData.isMusicOn&&SoundManager.GetInstance().SoundOn)
										GameObject.Find("error_taps").GetComponent<AudioSource>().Play();
								}
							}
						}
					}
				}
				else if(!PublicData.isStart)
				{
					NGUITools.SetActive(glow,true);
	
					// Going from ready to not ready reverses the tweens and sends "Cancel". Going
					// from not ready to ready resets and disables the start button's position
					// tween, brings out the ring and buff bar, and sends "Ready".
					if(isReady)
					{
						
						sButton.GetComponent<TweenRotation>().Play(false);
						sButton.GetComponent<TweenPosition>().Play(true);
						
						waipan.GetComponent<TweenPosition>().Play(false);
						buffs.GetComponent<TweenPosition>().Play(false);
						
						gameControl.SendMessage("Cancel");
						
						isReady=false;
						
						if(PublicData.isMusicOn&&SoundManager.GetInstance().SoundOn)
							GameObject.Find("taps").GetComponent<AudioSource>().Play();
	
					}
					else
					{
						
						sButton.GetComponent<TweenRotation>().Play(true);
						sButton.GetComponent<TweenPosition>().Reset();
						sButton.GetComponent<TweenPosition>().enabled=false;
						waipan.GetComponent<TweenPosition>().Play(true);
						buffs.GetComponent<TweenPosition>().Play(true);
						
						gameControl.SendMessage("Ready");
						
						isReady=true;
	
						if(PublicData.isMusicOn&&SoundManager.GetInstance().SoundOn)
							GameObject.Find("taps").GetComponent<AudioSource>().Play();
	
	
					}
					
				}
			}
			else
			{
				NGUITools.SetActive(glow,false);
				NGUITools.SetActive(waipanGlow,false);
			}
		}
	}

	/// <summary>
	/// Only a ready station shows its score, xueXian and a 5-second hint; a station that was not
	/// readied plays its position tween in reverse.
	/// </summary>
	void StartG(){
		if(isReady)
		{
			NGUITools.SetActive(sButton,false);
			
			NGUITools.SetActive(scoreL,true);
			NGUITools.SetActive(xueXian,true);

			NGUITools.SetActive(hintLabel,true);
			Invoke("StopHint",5);
			
			score=0;
			scoreL.GetComponent<UILabel>().text=score.ToString();
		}
		else
		{
			gameObject.GetComponent<TweenPosition>().Play(false);
		}
	}


	void StopHint(){
		NGUITools.SetActive(hintLabel,false);
	}

	/// <summary>
	/// Restarts a round for a ready station: zeroes the score and clears all effects and the bomb
	/// dimming, but leaves the hook and the ready state alone.
	/// </summary>
	void Again()
	{
		
		if(isReady)
		{
			score=0;
			scoreL.GetComponent<UILabel>().text=score.ToString();

			PublicData.isDouble=false;
			PublicData.isDun=false;
			PublicData.isSpeed=false;
			PublicData.isEnhance=false;
			
			buff_double.GetComponent<UISprite>().alpha=0;
			buff_dun.GetComponent<UISprite>().alpha=0;
			buff_speed.GetComponent<UISprite>().alpha=0;
			buff_enhance.GetComponent<UISprite>().alpha=0;
			
			gou.transform.localScale=new Vector3(1,1,1);
			
			isBombed=false;
			isDouble=false;
			isDun=false;
			isSpeed=false;
			isEnhance=false;

			neipan.GetComponent<UISprite>().alpha=1;
			waipanM.GetComponent<UISprite>().alpha=1;
		}
	}


	/// <summary>
	/// A ready station returns to the pre-start layout and becomes not ready. In both branches the
	/// outer ring turns to the middle of its limits, for example (170+10)/2+0 = 90 degrees with
	/// comAngle 0.
	/// </summary>
	void Reset()
	{
		if(isReady)
		{
			NGUITools.SetActive(scoreL,false);
			NGUITools.SetActive(xueXian,false);
			
			NGUITools.SetActive(hintLabel,false);
			
			NGUITools.SetActive(sButton,true);
			
			sButton.GetComponent<TweenRotation>().Play(false);
			waipan.GetComponent<TweenPosition>().Play(false);
			buffs.GetComponent<TweenPosition>().Play(false);
			sButton.GetComponent<TweenPosition>().Play(true);
			
			gameObject.GetComponent<TweenPosition>().Reset();
			gameObject.GetComponent<TweenPosition>().Play(true);
			
			waipan.transform.localEulerAngles=new Vector3(0,0,(upLimit+downLimit)/2+comAngle);
			
			PublicData.isDouble=false;
			PublicData.isDun=false;
			PublicData.isSpeed=false;
			PublicData.isEnhance=false;
			
			buff_double.GetComponent<UISprite>().alpha=0;
			buff_dun.GetComponent<UISprite>().alpha=0;
			buff_speed.GetComponent<UISprite>().alpha=0;
			buff_enhance.GetComponent<UISprite>().alpha=0;
			
			gou.transform.localScale=new Vector3(1,1,1);
			
			isBombed=false;
			isDouble=false;
			isDun=false;
			isSpeed=false;
			isEnhance=false;
			
			neipan.GetComponent<UISprite>().alpha=1;
			waipanM.GetComponent<UISprite>().alpha=1;
			
			isReady=false;
			
		}
		else
		{
			waipan.transform.localEulerAngles=new Vector3(0,0,(upLimit+downLimit)/2+comAngle);
			gameObject.GetComponent<TweenPosition>().Play(true);
		}
		
		

	}
	
	/// <summary>
	/// Unlike Reset, this runs whether or not the station is ready and also clears the shot flags,
	/// so the hook stops where it is until the next Shoot puts it back at the launch point.
	/// </summary>
	void Home()
	{
		NGUITools.SetActive(scoreL,false);
		NGUITools.SetActive(xueXian,false);
		
		NGUITools.SetActive(hintLabel,false);
		
		NGUITools.SetActive(sButton,true);
		sButton.GetComponent<TweenRotation>().Play(false);
		
		waipan.GetComponent<TweenPosition>().Play(false);
		buffs.GetComponent<TweenPosition>().Play(false);
		
		gameObject.GetComponent<TweenPosition>().Play(false);
		sButton.GetComponent<TweenPosition>().Play(true);
		
		waipan.transform.localEulerAngles=new Vector3(0,0,(upLimit+downLimit)/2+comAngle);
		
		isReady=false;
		isShoot=false;
		isFished=false;
		isBack=false;
		isForward=false;
		
		score=0;
		scoreL.GetComponent<UILabel>().text=score.ToString();
		
		PublicData.isDouble=false;
		PublicData.isDun=false;
		PublicData.isSpeed=false;
		PublicData.isEnhance=false;
		
		buff_double.GetComponent<UISprite>().alpha=0;
		buff_dun.GetComponent<UISprite>().alpha=0;
		buff_speed.GetComponent<UISprite>().alpha=0;
		buff_enhance.GetComponent<UISprite>().alpha=0;
		
		gou.transform.localScale=new Vector3(1,1,1);
		
		isBombed=false;
		isDouble=false;
		isDun=false;
		isSpeed=false;
		isEnhance=false;
		
		neipan.GetComponent<UISprite>().alpha=1;
		waipanM.GetComponent<UISprite>().alpha=1;
	}
	
	void Shoot(Vector3 t)
	{

		if(PublicData.isMusicOn&&SoundManager.GetInstance().SoundOn)
			shoots.Play();

		// Angle of the touch from the launcher in degrees, folded into 0..360 so it can be
		// compared with upLimit and downLimit.
		float angle=Mathf.Atan2(t.y,t.x);

		angle=angle*180/Mathf.PI;
		
		if(angle<0)angle=360+angle;
		
		// Fires only when the angle lies strictly between downLimit and upLimit; for example, a
		// tap straight above gives 90 and one down and to the right gives 315. Otherwise nothing
		// happens and isShoot stays false, so the next tap can try again.
		if(angle<upLimit&&angle>downLimit)
		{
			
			// The ring turns to angle+comAngle over 0.2 seconds while the hook is placed at the
			// launch point and pointed along angle.
			iTween.RotateTo(waipan,new Vector3(0,0,angle+comAngle),0.2f);
			
			gou.transform.localPosition=new Vector3(0,0,10);
			gou.transform.localEulerAngles=new Vector3(0,0,angle);
			Forward();
			isShoot=true;

		}
	}
	
	/// <summary>
	/// Turns the hook back with its collider off so it cannot catch a second target, and sets
	/// isFished so it reels in at the slower rate.
	/// </summary>
	void GetFish()
	{
		BackWard();
		gou.collider.enabled=false;
		isFished=true;
	}
	
	void Forward()
	{
		isForward=true;
		isBack=false;
	}
	
	void BackWard()
	{
		gou.collider.enabled=false;
		isForward=false;
		isBack=true;
	}
	
	/// <summary>
	/// Ends the shot and re-arms the collider; the final Translate moves the hook about 0.29 units
	/// (300/1024) back along its own x axis.
	/// </summary>
	void Stop()
	{
		isForward=false;
		isBack=false;
		isShoot=false;
		gou.collider.enabled=true;
		isFished=false;
		gou.transform.Translate(-300*speedScale,0,0);
	}
	
	/// <summary>
	/// Doubles the points during the double effect and truncates to int: 7.6 gives 15 when doubled
	/// (15.2) and 7 otherwise.
	/// </summary>
	void AddScore(float s)
	{
		if(isDouble)s=2*s;
		score+=(int)s;
		scoreL.GetComponent<UILabel>().text=score.ToString();
	}
	
	/// <summary>
	/// Each effect method restarts its timer at 10 seconds instead of adding to it, shows its icon,
	/// and sets both the local flag and the PublicData flag.
	/// </summary>
	void DoubleJin()
	{
		doubleTime=10;
		isDouble=true;
		PublicData.isDouble=true;
		
		buff_double.GetComponent<UISprite>().alpha=1;
	}
	
	
	void Dun()
	{
		dunTime=10;
		isDun=true;
		PublicData.isDun=true;
		
		buff_dun.GetComponent<UISprite>().alpha=1;
	}
	
	void SpeedUp()
	{
		speedTime=10;
		isSpeed=true;
		PublicData.isSpeed=true;
		
		buff_speed.GetComponent<UISprite>().alpha=1;
	}
	
	/// <summary>
	/// The bigger hook scale of 1.5 is undone by Update when the timer ends, and by Again, Reset
	/// and Home.
	/// </summary>
	void Enhance()
	{
		enhanceTime=10;
		isEnhance=true;
		PublicData.isEnhance=true;
		
		buff_enhance.GetComponent<UISprite>().alpha=1;
		
		gou.transform.localScale=new Vector3(1.5f,1.5f,1.5f);
	}
	
	/// <summary>
	/// With the shield active, a bomb turns into 10 points, or 20 during double score. Otherwise it
	/// starts a 5-second bombed state in which taps do not fire.
	/// </summary>
	void Bomb()
	{
		if(isDun)
		{
			AddScore(10);
		}
		else
		{
			if(PublicData.isMusicOn&&SoundManager.GetInstance().SoundOn)
				GameObject.Find("bombs").GetComponent<AudioSource>().Play();

			bombTime=5;
			isBombed=true;
			
			NGUITools.SetActive(bombM,true);
			bombM.GetComponent<TweenScale>().Play(true);
		}
	}
	
	/// <summary>
	/// Hides the bomb model and dims the two launcher sprites to 0.4 alpha; Update restores them to
	/// 1 when bombTime runs out.
	/// </summary>
	void ABomb()
	{
		bombM.GetComponent<TweenScale>().Reset();
		NGUITools.SetActive(bombM,false);
		
		neipan.GetComponent<UISprite>().alpha=0.4f;
		waipanM.GetComponent<UISprite>().alpha=0.4f;
	}
}
