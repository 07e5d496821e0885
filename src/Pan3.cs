/*
 * A touch or mouse launcher for a hook. Before the game starts, each press toggles a ready state,
 * plays the button and dish tweens, and sends Ready or Cancel to GameControl. Once started and
 * ready, a press near the object aims and fires the hook within the angle limits. Update moves the
 * hook out to gouRange, then pulls it back until it is close to the origin. The isReady flag
 * decides what StartG, Again and Reset do to the score display.
 */
using UnityEngine;

public class Pan3 : MonoBehaviour {

	private float gouSpeed = 2400;
	/// <summary>
	/// 2400 times 1/1024 gives about 2.34 units per second outward.
	/// </summary>
	private float speedScale = 1f/1024;
	/// <summary>
	/// Hook reach in local units, scaled by screen aspect; evaluated once in Awake, so a later
	/// resolution change leaves it unchanged.
	/// </summary>
	private float gouRange;
	private bool isDraged = false;
	public float upLimit;
	public float downLimit;
	public float comAngle;
	private GameObject gou;
	private bool isForward = false;
	private bool isBack = false;
	private GameObject scoreL;
	private GameObject waipan;
	private int score;
	private Camera _GameCamera;
	private bool isShoot = false;
	private Vector3 tp ;
	private float tpDis = 10; 
	private bool isReady = false;
	private bool isFished = false;
	private GameObject  sButton;
	private GameObject glow;
	private GameObject gameControl;
	private GameObject xueXian;
	// Use this for initialization
	void Start () {
		NGUITools.SetActive(scoreL,false);
		NGUITools.SetActive(glow,false);
		NGUITools.SetActive(xueXian,false);

	}
	void Awake(){
		// All operands are ints, so this truncates. For example, 1920x1080 gives 11520000/4320 =
		// 2666.
		gouRange = 2000*Screen.width*3/(Screen.height*4);
		gou = transform.FindChild("gou").gameObject;
		scoreL = transform.FindChild("ScoreL").gameObject; 
		waipan = transform.FindChild("waipan").gameObject;
		sButton = transform.FindChild("sButton").gameObject;
		glow = transform.FindChild("glow").gameObject;
		gameControl =  GameObject.Find("GameControl");
		xueXian = transform.FindChild("xuexian").gameObject;
		_GameCamera = GameObject.Find("GameCamera").GetComponent<Camera>();
	}
	// Update is called once per frame
	void Update () {
		if(isForward){
			gou.transform.Translate(speedScale*gouSpeed*Time.deltaTime,0,0);
			if(Vector3.Distance(gou.transform.localPosition,new Vector3(0,0,0)) > gouRange)
				BackWard();
		}
		if(isBack){
			if(!isFished){
				// An empty hook returns at 1.5 times the outward speed. A hook carrying a catch
				// returns at the normal speed.
				gou.transform.Translate(-1.5f*speedScale*gouSpeed*Time.deltaTime,0,0);
			}
			else{
				gou.transform.Translate(-1.0f*speedScale*gouSpeed*Time.deltaTime,0,0);
			}
			// The hook stops at 200 rather than at zero, because one frame's step can overshoot
			// the origin.
			if(Vector3.Distance(gou.transform.localPosition,new Vector3(0,0,0)) < 200)
				Stop();
		}
	}
	void OnPress(bool isDown){
		if(isDown){
			if(PublicData.isStart && isReady && !PublicData.isGameSus){
				if(!isShoot){
					// The first touch within range fires the shot, and break ignores the rest.
					// Only the touch path lights the glow.
					if(Input.touchCount > 0){
						for(int i=0;i < Input.touchCount;i++){
							tp = _GameCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x,Input.GetTouch(i).position.y,0));
							tpDis = Vector3.Distance(transform.position,tp);
							if(tpDis < 0.756  ){
								NGUITools.SetActive(glow,true);
								Shoot(tp-transform.position);
								break;
							}
						}
					}else{
						tp = _GameCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0));
						tpDis = Vector3.Distance(transform.position,tp);
						GameObject.Find("aLabel").GetComponent<UILabel>().text = tpDis.ToString();
						if(tpDis < 0.756  ){
							Shoot(tp-transform.position);
						}
					}
				}
			}else if(!PublicData.isStart){
				NGUITools.SetActive(glow,true);
				if(isReady){
					sButton.GetComponent<TweenRotation>().Play(false);
					waipan.GetComponent<TweenPosition>().Play(false);
					gameControl.SendMessage("Cancel");
					isReady = false;
				}else{
					sButton.GetComponent<TweenRotation>().Play(true);
					waipan.GetComponent<TweenPosition>().Play(true);
					gameControl.SendMessage("Ready");
					isReady = true;
				}
			}
		}else{
			NGUITools.SetActive(glow,false);
		}
	}


	void StartG(){
		if(isReady){
			NGUITools.SetActive(sButton,false);
			NGUITools.SetActive(scoreL,true);
			NGUITools.SetActive(xueXian,true);
			score = 0;
			scoreL.GetComponent<UILabel>().text = score.ToString();
		}else{
			// When not ready, the panel tweens back. Reset plays the same tween forward again.
			gameObject.GetComponent<TweenPosition>().Play(false);
		}
	}
	void Again(){
		if(isReady){
			score = 0;
			scoreL.GetComponent<UILabel>().text = score.ToString();
		}
	}
	void Reset(){
		if(isReady){
			NGUITools.SetActive(scoreL,false);
			NGUITools.SetActive(xueXian,false);
			NGUITools.SetActive(sButton,true);
			sButton.GetComponent<TweenRotation>().Play(false);
			waipan.GetComponent<TweenPosition>().Play(false);
			gameObject.GetComponent<TweenPosition>().Reset();
			gameObject.GetComponent<TweenPosition>().Play(true);
			// The dish is centred between the limits, with the same comAngle offset that Shoot
			// applies.
			waipan.transform.localEulerAngles = new Vector3(0,0,((upLimit+downLimit)/2) + comAngle) ;
			isReady = false;
		}
		else{
			waipan.transform.localEulerAngles = new Vector3(0,0,((upLimit+downLimit)/2) + comAngle) ;
			gameObject.GetComponent<TweenPosition>().Play(true);
		}
	}
	void Shoot(Vector3 t){
			float angle = Mathf.Atan2(t.y,t.x);
			// The angle is mapped to 0 to 360. For example, aiming straight down gives -90, which
			// becomes 270. The limit test below is strict, so a range that crosses 0 degrees can
			// never pass.
			angle = angle * 180 / Mathf.PI;
			if(angle < 0){
				angle = 360 + angle;
			}
			GameObject.Find("aLabel").GetComponent<UILabel>().text = ((int)angle).ToString();
			if( angle < upLimit && angle >  downLimit){
				iTween.RotateTo( waipan,new Vector3(0,0,angle + comAngle), 0.2f);
				// The hook restarts at the origin, rotated to the aim, so the local-x Translate in
				// Update follows that direction.
				gou.transform.localPosition = new Vector3(0,0,0);
				gou.transform.localEulerAngles = new Vector3(0,0,angle);
				Forward();
				// isShoot blocks further presses until Stop clears it.
				isShoot = true;
			}
	}
	void GetFish(){
		BackWard();
		// The collider stays off during retraction so that nothing else is caught. Stop turns it
		// back on.
		gou.collider.enabled = false;
		isFished = true;
	}
	void Forward(){
		isForward = true;
		isBack = false;
	}
	void BackWard(){
		isForward = false;
		isBack = true;
	}
	void Stop(){
		isForward = false;
		isBack = false;
		isShoot = false;
		gou.collider.enabled = true;
		isFished = false;
	}
	void AddScore(float s){
		// The fraction is dropped, so 2.9 adds 2.
		score = score + (int)s;
		scoreL.GetComponent<UILabel>().text = score.ToString();
	}
	
}
