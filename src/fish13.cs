/*
 * Drives the same bouncing, free-swimming fish as fish12 and adds a repeating dash. It also parks
 * while isYuChao is set. Start delays Ini by 0.3 s, so the fish stays still until then. A shoot
 * countdown plays the run animation and schedules StartShoot and StopShoot, and these switch
 * Update between moveSpeed and shootSpeed. Catch, reward and the Die counter follow the same
 * sequence as fish12.
 */
using UnityEngine;

public class fish13 : MonoBehaviour {

	float turnTime;
	private int fishTyp=13;
	public float moveSpeed=1;	
	public float shootSpeed=3;
	/// <summary>
	/// Seconds until the next dash; it starts at 1 and is then reset to random values.
	/// </summary>
	public float shootCD=1f;
	GameObject fish_m;
	GameObject fish_y;
	Transform[] path;
	bool isAlive;
	/// <summary>
	/// True between StartShoot and StopShoot, and while true, shootSpeed replaces moveSpeed.
	/// </summary>
	bool isShoot;
	public float delayTime;
	float dTime;
	public float fishExp=200;
	GameObject expBar;
	public int pathT;
	GameObject netC;
	
	public int pathTyp=111;
	
	private float gold=5;	
	bool isSleep=false;
	Vector3 temp_Po;
	float turnCD=2;
	// Use this for initialization
	void Start () {		
		expBar=GameObject.Find("ExpBar");
		netC=GameObject.Find("wang"); 
		gold=16;
		fishExp=16;
		Invoke("Ini",0.3f);
	}
	
	void Ini(){		
		isAlive=true;
	}
	
	void Sleep(){		
		temp_Po=transform.position;
		transform.position=new Vector3(50,0,0);
		isSleep=true;
	}
	void WakeUp(){
		transform.position=temp_Po;
		isSleep=false;
		
	}
	void SetPathTyp(float t){
		if(t>0){
			pathT=1;
		}else{
			pathT=0;
		}
	}
	
	void Awake(){
		fish_m=transform.FindChild("fish").gameObject;
		fish_y=transform.FindChild("fish_y").gameObject;		
	}
	
	// Update is called once per frame
	void Update () {
		if(isAlive && PublicData.isStart && !PublicData.isGameSus){
				
					if(!PublicData.isYuChao)
					{								
						if(isSleep){
							WakeUp();
						}				
						
						// With the default speeds, a dash moves the fish three times as far per
						// frame.
						if(isShoot){
							transform.Translate(-shootSpeed*PublicData.speedRate*Time.smoothDeltaTime,0,0);
						}else{
							transform.Translate(-moveSpeed*PublicData.speedRate*Time.smoothDeltaTime,0,0);
						}
						
						// The bounces mirror the heading as in fish12, e.g. at the right bound z
						// 200 becomes 340.
						if(transform.localPosition.x > PublicData.frightLimit){
							Vector3 temp_Pos=transform.localPosition;
							Vector3 temp_Rot=transform.localEulerAngles;							
							transform.localPosition= new Vector3(PublicData.frightLimit,temp_Pos.y,temp_Pos.z);
							if(temp_Rot.z>180){
								transform.Rotate(0,0,180-(temp_Rot.z-180)*2);
							}else{
								transform.Rotate(0,0,-1*(180-(180-temp_Rot.z)*2));
							}
							turnCD=Random.Range(2,6);
						}
						
						if(transform.localPosition.x < PublicData.fleftLimit){
							Vector3 temp_Pos=transform.localPosition;
							Vector3 temp_Rot=transform.localEulerAngles;
							transform.localPosition= new Vector3(PublicData.fleftLimit,temp_Pos.y,temp_Pos.z);
							if(temp_Rot.z<90){
								transform.Rotate(0,0,180-temp_Rot.z*2);
							}else{
								transform.Rotate(0,0,-1*(180-(360-temp_Rot.z)*2));
							}
							turnCD=Random.Range(2,6);
						}
						
						if(transform.localPosition.y > PublicData.fupLimit){
							Vector3 temp_Pos=transform.localPosition;
							Vector3 temp_Rot=transform.localEulerAngles;							
							transform.localPosition= new Vector3(temp_Pos.x,PublicData.fupLimit,temp_Pos.z);
							if(temp_Rot.z>270){
								transform.Rotate(0,0,180-(temp_Rot.z-270)*2);
							}else{
								transform.Rotate(0,0,-1*(180-(270-temp_Rot.z)*2));
							}
							turnCD=Random.Range(2,6);
						}
						
						if(transform.localPosition.y < PublicData.fdownLimit){
							Vector3 temp_Pos=transform.localPosition;
							Vector3 temp_Rot=transform.localEulerAngles;
							transform.localPosition= new Vector3(temp_Pos.x,PublicData.fdownLimit,temp_Pos.z);
							if(temp_Rot.z>90){
								transform.Rotate(0,0,180-(temp_Rot.z-90)*2);
							}else{
								transform.Rotate(0,0,-1*(180-(90-temp_Rot.z)*2));
							}
							turnCD=Random.Range(2,6);
						}
										
						// Integer ranges make the pause 2 to 5 seconds and the turn 30 to 219
						// degrees.
						if(turnCD>0){
							turnCD-=Time.deltaTime;
						}else{
							transform.Rotate(0,0,Random.Range(30,220));
							turnCD=Random.Range(2,6);
						}
					
						// The countdown runs only while awake and unparked, so isYuChao also
						// pauses the dash schedule.
						if(shootCD>0){					
								shootCD-=Time.deltaTime;
						}else{		
							fish_m.GetComponent<tk2dAnimatedSprite>().Play("run");
							fish_y.GetComponent<tk2dAnimatedSprite>().Play("run");
							// The dash starts 0.5 s after the run animation and ends at 1.3 s, so
							// it lasts 0.8 s.
							Invoke("StartShoot",0.5f);
							Invoke("StopShoot",1.3f);
							// An integer from 19 to 39, divided by 10, sets the next dash 1.9 to
							// 3.9 s away.
							shootCD=Random.Range(19,40)/10.0f;
						}
					
					}
					else
					{
						// The isSleep check means the first parked frame saves the real position
						// and later frames leave it alone.
						if(!isSleep){
							Sleep();							
						}	
					}
				}	
	}
	
	void StartShoot(){
		isShoot=true;
	}
	void StopShoot(){
		isShoot=false;
	}
	void OnTriggerEnter(Collider other){				
		if(other.gameObject.layer == 11 ){
			if(SoundManager.GetInstance().ShakeOn){
				Handheld.Vibrate(); 
			}
			isAlive=false;								
			fish_m.GetComponent<tk2dAnimatedSprite>().Play("die");
			Destroy(fish_y);
			iTween.MoveBy(gameObject, iTween.Hash("x",0,"y",0,"z",-1.2f,"time",.4f,"islocal",true));
			iTween.ScaleBy(gameObject,iTween.Hash("x",1.2f,"y",1.2f,"z",1.2f,"time",.4f,"islocal",true));
			// Turning the collider off here means a second overlap during the 0.4 s tween cannot
			// queue another payout.
			gameObject.collider.enabled=false;
			PublicData.isCatch=true;
			Invoke("AddGold",0.4f);					
		}		
	}
	
	void AddGold(){ 
		// When isBroken is set, no reward is given, but Die still lowers the counter and the
		// object is destroyed.
		if(!PublicData.isBroken){
			int realGold=0;	   
			expBar.SendMessage("AddExp",fishExp);
			if(PublicData.isSuper){
				realGold=(int) (gold*(2+PublicData.additionalRate+PublicData.Jin_AddGoldFactor+PublicData.Scene_GoldAddtive)); 
			}
			else{ 				
				// Example: gold 16, multiplier 2 and the other three factors summing to 0.5 give
				// 16 × 2.5 = 40.
				realGold=(int) (gold*(PublicData.multiplier+PublicData.additionalRate+PublicData.Jin_AddGoldFactor+PublicData.Scene_GoldAddtive)); 
				PublicData.superGoldCount+=(int)gold;              
				if(PublicData.superGoldCount>=1000){
					netC.SendMessage("SuperNet");
					PublicData.superGoldCount=1000;
				}
			}				
			PublicData.goldPerLift+=realGold;
			// A comboCount of 3 would raise that 40 to 43 on the coin, while goldPerLift keeps 40.
			if(PublicData.comboCount>1){
				realGold+=PublicData.comboCount;
			}
			
			GameObject goldObj=(GameObject)Instantiate(Resources.Load("gold"),transform.position,Quaternion.identity);
			goldObj.SendMessage("SetGold",(float)realGold);						
			
			PublicData.AddFishCount(fishTyp,realGold);
		}
		Die();
		Destroy(this.gameObject);
	}
	
	void LookAtPoint(Vector3 t){
		float angle=Mathf.Atan2(t.y-transform.position.y,t.x-transform.position.x);
		angle=(angle*180)/3.1415f;				
		transform.localEulerAngles=new Vector3(-1*angle,90,0);		
	}
    
    void Turn(float num){
		
	}
	
	/// <summary>
	/// Lowers the live counter fish13Num that SceneControl caps at five.
	/// </summary>
	void Die(){
		PublicData.fish13Num--;	
	}
}
