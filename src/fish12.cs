/*
 * Drives a free-swimming fish that moves along its local -x axis without a path. It bounces off
 * four shared bounds and turns at random. Start marks it alive at once. While PublicData.isYuChao
 * is set, Update parks it far away through Sleep and restores it with WakeUp when the flag clears.
 * A trigger on layer 11 plays the death tween, AddGold pays out 0.4 s later, and Die lowers the
 * shared counter before the object is destroyed.
 */
using UnityEngine;

public class fish12 : MonoBehaviour {

	float turnTime;
	private int fishTyp=12;
	public float moveSpeed=1;	
	public float shootSpeed=3;
	public float shootCD=1f;
	GameObject fish_m;
	GameObject fish_y;
	Transform[] path;	
	bool isAlive;
	public float delayTime;
	public float fishExp=200;
	GameObject expBar;
	public int pathT;
	GameObject netC;
	
	public int pathTyp=111;
	
	private float gold=5;	
	bool isSleep=false;
	/// <summary>
	/// Saved by Sleep and restored by WakeUp; this is the world position, while the bounds checks
	/// use local position.
	/// </summary>
	Vector3 temp_Po;
	/// <summary>
	/// Seconds until the next random turn; every wall bounce also resets it.
	/// </summary>
	float turnCD=2;
	
	// Use this for initialization
	void Start () {		
		expBar=GameObject.Find("ExpBar");
		netC=GameObject.Find("wang");
		gold=14;
		fishExp=24;
		isAlive=true;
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
	/// <summary>
	/// Any positive value selects 1, and zero or a negative value selects 0.
	/// </summary>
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
						
						// smoothDeltaTime keeps each frame's movement step steady; the timers
						// below use deltaTime.
						transform.Translate(-moveSpeed*PublicData.speedRate*Time.smoothDeltaTime,0,0);
						// Clamp to the right bound, then mirror the x part of the heading. Motion
						// is along -x rotated by z, so z 200 (moving right and up) turns by 140 to
						// 340 (moving left and up), and z 160 turns by -140 to 20.
						if(transform.localPosition.x > PublicData.frightLimit){
							Vector3 temp_Pos=transform.localPosition;
							Vector3 temp_Rot=transform.localEulerAngles;							
							transform.localPosition= new Vector3(PublicData.frightLimit,temp_Pos.y,temp_Pos.z);
							if(temp_Rot.z>180){
								transform.Rotate(0,0,180-(temp_Rot.z-180)*2);
							}else{
								transform.Rotate(0,0,-1*(180-(180-temp_Rot.z)*2));
							}
							// Integer overload, so the next random turn comes after 2 to 5 whole
							// seconds.
							turnCD=Random.Range(2,6);
						}
						
						// Left bound: z 30 (moving left and down) turns by 120 to 150, and z 300
						// turns by -60 to 240.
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
						
						// Top bound mirrors the y part instead: z 300 (moving up and left) turns
						// by 120 to 60, which moves down and left.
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
						
						// Bottom bound: z 120 (moving down and right) turns by 120 to 240, which
						// moves up and right.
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
										
						if(turnCD>0){
							turnCD-=Time.deltaTime;
						}else{
							// Integer overload, so the turn is 30 to 219 degrees.
							transform.Rotate(0,0,Random.Range(30,220));
							turnCD=Random.Range(2,6);
						}
					
					}
					else
					{
						// The isSleep check runs Sleep once, so later frames do not overwrite the
						// saved position with the parked one.
						if(!isSleep){
							Sleep();							
						}	
					}
				}	
	}
	
	void StartShoot(){
	}
	
	void StopShoot(){
	}
	
	void OnTriggerEnter(Collider other){				
		if(other.gameObject.layer == 11 ){
			if(SoundManager.GetInstance().ShakeOn){
				Handheld.Vibrate(); 
			}
			isAlive=false;								
			fish_m.GetComponent<tk2dAnimatedSprite>().Play("die");
			Destroy(fish_y);
			// Unlike the path fish, the death drift is along local z, not x.
			iTween.MoveBy(gameObject, iTween.Hash("x",0,"y",0,"z",-1.2f,"time",.4f,"islocal",true));
			iTween.ScaleBy(gameObject,iTween.Hash("x",1.2f,"y",1.2f,"z",1.2f,"time",.4f,"islocal",true));
			gameObject.collider.enabled=false;
			PublicData.isCatch=true;
			Invoke("AddGold",0.4f);					
		}		
	}
	
	void AddGold(){ 
		// When isBroken is set, experience and gold are skipped, but Die and Destroy below still
		// run.
		if(!PublicData.isBroken){
			int realGold=0;	   
			expBar.SendMessage("AddExp",fishExp);
			if(PublicData.isSuper){
				realGold=(int) (gold*(2+PublicData.additionalRate+PublicData.Jin_AddGoldFactor+PublicData.Scene_GoldAddtive)); 
			}
			else{ 				
				realGold=(int) (gold*(PublicData.multiplier+PublicData.additionalRate+PublicData.Jin_AddGoldFactor+PublicData.Scene_GoldAddtive)); 
				PublicData.superGoldCount+=(int)gold;              
				if(PublicData.superGoldCount>=1000){
					netC.SendMessage("SuperNet");
					PublicData.superGoldCount=1000;
				}
			}			
			PublicData.goldPerLift+=realGold;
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
	/// Lowers the live counter fish12Num; the catch path calls this once before the object
	/// is destroyed.
	/// </summary>
	void Die(){
		PublicData.fish12Num--;	
	}
}
