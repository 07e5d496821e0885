/*
 * A tutorial fish that a hit on layer 11 catches: it plays its death animation, drifts and grows
 * for 0.4 s, then awards experience and gold and destroys itself. The tutorial step advances at
 * the moment of the hit. A type 9 fish hit outside super mode breaks the net and gives no reward.
 */
using UnityEngine;

public class TutorialFish : MonoBehaviour {
	
	public int fishTyp;

	//moveSpeed即表示一秒走多少
    public float moveSpeed = 1f;
    public float shootSpeed = 3;
    private float percentsPerSecond = 0.12f;

    //路线类型
    public int pathTyp = 111;

    //射击间隔
    public float shootCD = 1f;
    private float turnTime;
    private float turnCD = 2;

    private GameObject fish_m;
    private GameObject fish_y;

    //路线
    private Transform[] path;

    //状体变量
    private float currentPathPercent;
    private bool isAlive;
    private bool isShoot;

    //计分
    public float fishExp = 10f;
    private float gold = 10;

    //教程鱼特有
    public float delayTime;
    private float dTime;

    private GameObject expBar;

    public int pathT;

    private GameObject netC;
    private bool isSleep;
    private Vector3 temp_Po;

    void Start()
    {
          // Overrides any inspector value, so every tutorial fish is worth 10 gold and 10
          // experience.
          gold = 10;
         fishExp = 10;
        netC = GameObject.Find("wang");
    }

    void Awake()
    {
        // Needs child objects named "fish" and "fish_y".
        fish_m = transform.FindChild("fish").gameObject;
        fish_y = transform.FindChild("fish_y").gameObject;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 11)
        {
			if(SoundManager.GetInstance().ShakeOn)Handheld.Vibrate();
			
	        isAlive = false;
            fish_m.GetComponent<tk2dAnimatedSprite>().Play("die");

			Destroy(fish_y);
			if(fishTyp==0){
				iTween.MoveBy(gameObject,iTween.Hash("x",0,"y",0,"z",-1.2f,"time",0.4f,"islocal",true));
			}else{
				iTween.MoveBy(gameObject,iTween.Hash("x",1.2f,"y",0,"z",0,"time",0.4f,"islocal",true));	
			}
			iTween.ScaleBy(gameObject,iTween.Hash("x",1.2f,"y",1.2f,"z",1.2f,"time",0.4f,"islocal",true));
			// Disables the collider so one fish cannot be caught twice.
			gameObject.collider.enabled=false;	
			if(!PublicData.isSuper&&fishTyp==9){
				if(SoundManager.GetInstance().SoundOn){
					GameObject.Find("bombs").GetComponent<AudioSource>().Play();
				}
				PublicData.isBroken=true;
				netC.SendMessage("Broken");
			}
			
			PublicData.isCatch=true;
			// The delay matches the 0.4 s tweens, so the reward appears after the death motion.
			Invoke("AddGold",0.4f);
			InfoP.Instance.EnterNextStep();
        }
    }

    void AddGold()
    {
		
		
		expBar=GameObject.Find("ExpBar");

		netC=GameObject.Find("wang");
		if (!PublicData.isBroken)
		{
			int realGold=0;
			expBar.SendMessage("AddExp", fishExp);
			if (PublicData.isSuper)
			{
				// For example, with gold 10 and all bonuses zero, super mode gives 10 × 2 = 20,
				// while normal mode with multiplier 1 gives 10.
				realGold = (int)(gold *(2+PublicData.additionalRate+PublicData.Jin_AddGoldFactor+PublicData.Scene_GoldAddtive));
			}
			else
			{
				realGold = (int)(gold *(PublicData.multiplier + PublicData.additionalRate + PublicData.Jin_AddGoldFactor+PublicData.Scene_GoldAddtive));
				// Every normal catch adds the base gold toward super mode. At 1000 or more the net
				// gets SuperNet and the total is held at 1000.
				PublicData.superGoldCount += (int)gold;
				if (PublicData.superGoldCount>=1000)
				{
					netC.SendMessage("SuperNet");
					PublicData.superGoldCount = 1000;
				}
			}
			
			PublicData.goldPerLift += realGold;
			
			// goldPerLift has already been updated, so the combo bonus only reaches the spawned
			// coin and the fish count. Combo 3 turns 10 into 13.
			if(PublicData.comboCount>1){
				realGold+=PublicData.comboCount;
			}
			GameObject goldObj=(GameObject)Instantiate(Resources.Load("gold"),transform.position,Quaternion.identity);
			goldObj.SendMessage("SetGold",(float)realGold);
			PublicData.AddFishCount(fishTyp, realGold);
		}

        Die();
		Destroy(gameObject);
    }
	
	
	void Die()
	{
	}
}
