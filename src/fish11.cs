/*
 * Moves a fish along a named iTween path and pays a reward when it is caught. Awake caches the two
 * child sprites. Start looks up shared scene objects and delays Ini by 0.3 s, which gives
 * SetPathTyp time to set pathT; Ini then fetches the path and starts the delay clock. Update waits
 * out delayTime, advances a 0-to-1 path fraction and destroys the fish at the end. A trigger on
 * layer 11 freezes it and plays the death tween, and AddGold pays out 0.4 s later.
 */
using UnityEngine;

public class fish11 : MonoBehaviour {
	
	float turnTime;
	private int fishTyp=11;
	private float percentsPerSecond = 0.12f;
	public float moveSpeed=1;
	GameObject fish_m;
	GameObject fish_y;
	Transform[] path;
	/// <summary>
	/// Fraction of the path covered, from 0; once it reaches 1 the fish is removed instead of
	/// moved.
	/// </summary>
	private float currentPathPercent; 
	bool isAlive;
	public float delayTime;
	float dTime;
	private float fishExp=200;
	GameObject expBar;
	GameObject netC;
	public int pathTyp=1;
	/// <summary>
	/// Stays 9 unless SetPathTyp replaces it before Ini runs.
	/// </summary>
	int pathT=9;
	private float gold=5;
	/// <summary>
	/// Cleared after the first moving frame, so the heading is set once from the path start and
	/// then kept.
	/// </summary>
	bool isLook=true;
	
	// Use this for initialization
	void Start () {		
		expBar=GameObject.Find("ExpBar");
		netC=GameObject.Find("wang");
		gold=10;
		fishExp=10;
		Invoke("Ini",0.3f);
	}
	
	void Ini(){	
		// The name joins both numbers, e.g. pathTyp 1 and pathT 4 give "pathfish11_1_4"; if no
		// object has that name, Find returns null and this line throws.
		path=GameObject.Find("pathfish11_"+pathTyp+"_"+pathT).GetComponent<FishPath>().path;
		dTime=delayTime;
		isAlive=true;
		// Even path numbers force a 300 by 300 sprite scale; odd ones keep the prefab's scale.
		if(pathT%2==0){
			fish_m.transform.localScale=new Vector3(300,300,1);
			fish_y.transform.localScale=new Vector3(300,300,1);
		}
	}
	
	void SetPathTyp(int t){
		pathT=t;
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
					// With moveSpeed 1 and speedRate 1, 0.12 per second finishes the path in about
					// 8.3 s.
					currentPathPercent+=moveSpeed*PublicData.speedRate*percentsPerSecond*Time.deltaTime;
					iTween.PutOnPath(this.gameObject,path,currentPathPercent);
					if(isLook){
						// Aiming at a point 0.04 further along the path gives the direction of
						// travel.
						Vector3 linePoint=iTween.PointOnPath(path,currentPathPercent+0.04f);
						LookAtPoint(linePoint);
						isLook=false;
					}
				}else{
					isAlive=false;
					Destroy(this.gameObject);
				}
			}
		}
	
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
			// With the collider off no further trigger fires, so AddGold is queued once per fish.
			gameObject.collider.enabled=false;
			PublicData.isCatch=true;
			// The 0.4 s delay matches the length of the tweens above.
			Invoke("AddGold",0.4f);					
		}		
	}
	
	void AddGold(){ 
		if(!PublicData.isBroken){
			int realGold=0;	    
			expBar.SendMessage("AddExp",fishExp);			
			if(PublicData.isSuper){
				// Super mode uses a fixed base of 2 in place of multiplier and does not feed
				// superGoldCount.
				realGold=(int) (gold*(2+PublicData.additionalRate+PublicData.Jin_AddGoldFactor+PublicData.Scene_GoldAddtive)); 
			}
			else{ 				
				// Example: gold 10, multiplier 1 and other factors 0 give realGold 10 and add 10
				// to superGoldCount; at 1000 or more SuperNet is sent and the count is held at
				// 1000.
				realGold=(int) (gold*(PublicData.multiplier+PublicData.additionalRate+PublicData.Jin_AddGoldFactor+PublicData.Scene_GoldAddtive)); 
				PublicData.superGoldCount+=(int)gold;              			
				if(PublicData.superGoldCount>=1000){
					netC.SendMessage("SuperNet");
					PublicData.superGoldCount=1000;
				}
			}				
			PublicData.goldPerLift+=realGold;
			// The combo bonus is added after goldPerLift, so it appears on the coin and in
			// AddFishCount but not in goldPerLift.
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
		// Radians to degrees with 3.1415 as pi; a target straight above gives about 90, so the x
		// rotation becomes -90.
		angle=(angle*180)/3.1415f;				
		transform.localEulerAngles=new Vector3(-1*angle,90,0);		
	}
    
    void Turn(float num){
		
	}
	
	void Die(){

	}
}
