/*
 * Runs a special fish along one of five randomly chosen paths and shows an appearance effect at
 * the path start. Start picks the path and spawns the effect. Ini runs 0.2 s later, moves the fish
 * to the start and begins the delay. Update advances at moveSpeed, or at shootSpeed while isShoot
 * is set, and at the end clears PublicData.isSuperFish and destroys the fish. When caught, AddGold
 * grants experience, records the catch and sends StartAward to the object found as "wang" instead
 * of spawning a coin.
 */
using UnityEngine;

public class fish15 : MonoBehaviour {

	float turnTime;
	private int fishTyp=15;
	private float percentsPerSecond = 0.12f;
	public float moveSpeed=1;
	public float shootSpeed=3;
	public float shootCD=1f;
	GameObject fish_m;
	GameObject fish_y;
	Transform[] path;
	private float currentPathPercent; 
	bool isAlive;
	bool isShoot;
	public float delayTime;
	float dTime;
	public float fishExp=200;
	GameObject expBar;
	public int pathT;
	GameObject netC;
	
	public int pathTyp=111;
	
	private float gold=5;	
	// Use this for initialization
	void Start () {		
		
		expBar=GameObject.Find("ExpBar");
		netC=GameObject.Find("wang");
		gold=50;
		fishExp=50;	
		
		transform.localEulerAngles=new Vector3(90,90,0);
		// Integer overload with an exclusive upper bound, so index is 1 to 5.
		int index=Random.Range(1,6);
		path=GameObject.Find("pathfish15_"+index).GetComponent<FishPath>().path;
		
		// The effect appears at the path start before Ini moves the fish there.
		Instantiate(Resources.Load("fish15_chuxian"),path[0].position,Quaternion.identity);
		Invoke("Ini",0.2f);
	}      
				
	void Ini(){
		
		transform.position=path[0].position;
		dTime=delayTime;
		isAlive=true;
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
			if(dTime>0){
				dTime-=Time.deltaTime;
			}else{
				
				if(currentPathPercent<1){    				
					// No code in this class calls StartShoot or StopShoot, so isShoot changes only
					// when they arrive as messages.
					if(isShoot){
						currentPathPercent+=shootSpeed*PublicData.speedRate*percentsPerSecond*Time.deltaTime;
						iTween.PutOnPath(this.gameObject,path,currentPathPercent);
					}else{					
						currentPathPercent+=moveSpeed*PublicData.speedRate*percentsPerSecond*Time.deltaTime;
						iTween.PutOnPath(this.gameObject,path,currentPathPercent);
					}
				}else{
					isAlive=false; 
					PublicData.isSuperFish=false;
					Destroy(this.gameObject);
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
			iTween.MoveBy(gameObject, iTween.Hash("x",1.2f,"y",0,"z",0,"time",.4f,"islocal",true));
			iTween.ScaleBy(gameObject,iTween.Hash("x",1.2f,"y",1.2f,"z",1.2f,"time",.4f,"islocal",true));
			gameObject.collider.enabled=false;
			PublicData.isCatch=true;
			Invoke("AddGold",0.4f);					
		}		
	}
	
	void AddGold(){ 		
		if(!PublicData.isBroken){
			expBar.SendMessage("AddExp",fishExp);
			// No super-mode base, combo bonus or superGoldCount here; gold 50 with multiplier 1
			// and other factors 0 records 50.
			int realGold=(int) (gold*(PublicData.multiplier+PublicData.additionalRate+PublicData.Jin_AddGoldFactor+PublicData.Scene_GoldAddtive)); 
			PublicData.AddFishCount(fishTyp,realGold);
			netC.SendMessage("StartAward");
		}
		// Destroyed even when isBroken skipped the reward.
		Destroy(this.gameObject);
	}
	
	void LookAtPoint(Vector3 t){
		float angle=Mathf.Atan2(t.y-transform.position.y,t.x-transform.position.x);
		angle=(angle*180)/3.1415f;				
		transform.localEulerAngles=new Vector3(-1*angle,90,0);		
	}
    
    void Turn(float num){

	}
	
	void Die(){
	}
}
