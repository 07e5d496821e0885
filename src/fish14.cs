/*
 * Moves a path fish like fish11, but mirrors its sprites by path number and re-aims along the path
 * every frame. Start delays Ini by 0.3 s so SetPathTyp can choose the path index. Ini fetches
 * "pathfish14_" plus pathTyp and pathT, sets the facing and starts the delay. Update advances
 * along the path until the fraction reaches 1, then destroys the fish. Catch and reward use the
 * same tween, 0.4 s delay and gold formula as fish11, with base gold and experience of 40.
 */
using UnityEngine;

public class fish14 : MonoBehaviour {

	float turnTime;
	private int fishTyp=14;
	private float percentsPerSecond = 0.12f;
	public float moveSpeed=1;
	GameObject fish_m;
	GameObject fish_y;
	Transform[] path;
	private float currentPathPercent; 
	bool isAlive;
	public float delayTime;
	float dTime;
	private float fishExp=200;
	GameObject expBar;
	GameObject netC;
	
	public int pathTyp=1;
	/// <summary>
	/// Default path index, used unless SetPathTyp replaces it before Ini.
	/// </summary>
	int pathT=1;
	private float gold=5;	

	// Use this for initialization
	void Start () {		
		expBar=GameObject.Find("ExpBar");
		netC=GameObject.Find("wang");
		gold=40;
		fishExp=40;
		Invoke("Ini",0.3f);
	}      
				
	void Ini(){	
		path=GameObject.Find("pathfish14_"+pathTyp+"_"+pathT).GetComponent<FishPath>().path; 
		dTime=delayTime;
		isAlive=true;
		// Even path numbers flip the sprites horizontally with an x scale of -300; odd ones use
		// +300.
		if(pathT%2==0){
			fish_m.transform.localScale=new Vector3(-300,300,1);
			fish_y.transform.localScale=new Vector3(-300,300,1);
		}else{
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
					// At the default speeds, 0.12 per second covers the path in about 8.3 s.
					currentPathPercent+=moveSpeed*PublicData.speedRate*percentsPerSecond*Time.deltaTime;
					iTween.PutOnPath(this.gameObject,path,currentPathPercent);
					// Re-aiming at a point 0.04 ahead each frame keeps the fish pointed along
					// curves.
					Vector3 linePoint=iTween.PointOnPath(path,currentPathPercent+0.04f);
					LookAtPoint(linePoint);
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
			gameObject.collider.enabled=false;
			PublicData.isCatch=true;
			Invoke("AddGold",0.4f);					
		}		
	}
	
	void AddGold(){ 
		if(!PublicData.isBroken){
			int realGold=0;	   
			expBar.SendMessage("AddExp",fishExp);
			if(PublicData.isSuper){
				// In super mode, gold 40 with the other factors at 0 pays 80.
				realGold=(int) (gold*(2+PublicData.additionalRate+PublicData.Jin_AddGoldFactor+PublicData.Scene_GoldAddtive)); 
			}
			else{				
				realGold=(int) (gold*(PublicData.multiplier+PublicData.additionalRate+PublicData.Jin_AddGoldFactor+PublicData.Scene_GoldAddtive)); 
				// Each catch outside super mode adds the base 40, so 25 catches reach 1000 and
				// trigger SuperNet.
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
	
	void Die(){

	}
}
