/*
 * Controls one fish. Ini sets its gold and experience values by fishTyp. If ShootFish is set, it
 * plays a run animation periodically and lunges forward. A trigger hit from layer 11 kills it,
 * plays the death tweens and, 0.4 s later, calls AddGold, which credits experience, spawns a gold
 * pickup and destroys the fish. fishSG and fishSGAll configure it by message, through SetSpeed,
 * SetLine, SetDelay, SetDis and SetPathTyp.
 */
using UnityEngine;

public class fishS : MonoBehaviour {

	public bool ShootFish;
	
	private float percentsPerSecond = 0.12f;
	public float moveSpeed = 1.0f;
	private float turnTime;
	public float shootSpeed = 3f;
	public float shootCD = 1.0f;
	public int fishTyp = 11;
	public int pathTyp = 1;
	private GameObject fish_m, fish_y;
	
	private float fishExp = 200f;
	private int pathT = 1;
	private Transform[] path;
	private float currentPathPercent;
	private float gold = 5.0f;
	private float turnCD = 2.0f;
	private bool isAlive;
	private bool isShoot;
	private bool isLook = true;	
	
	/// <summary>
	/// Scales speed to world units: 45 × 0.01 = 0.45 units per second during a lunge.
	/// </summary>
	float speedRate = 0.01f;
	public float delayTime;	
	private float dTime;
	
	float speed = 45f;
	
	GameObject expBar;
	GameObject netC;
	
	private int totalFishCount = 0;
	private int curAchvLevel = 0;
	private float delayTime2 = 0;
	
	void Start()
	{
		expBar = GameObject.Find("ExpBar");
		netC = GameObject.Find("wang");
		Ini();
	}
	
	void SetSpeed(float s)
	{
		moveSpeed = s;
	}
	
	void Ini()
	{
		// A type with no case here, such as 9, keeps the field defaults of 5 gold and 200
		// experience.
		switch (fishTyp) {
		case 0:
			gold = 10;
			fishExp = 10;
			break;
		case 1:
			gold = 6;
			fishExp = 6;
			break;
		case 2:
			gold = 8;
			fishExp = 8;
			break;
		case 3:
			gold = 14;
			fishExp = 14;
			break;
		case 4:
			gold = 10;
			fishExp = 10;
			break;
		case 5:
			gold = 25;
			fishExp = 25;
			break;
		case 6:
			gold = 60;
			fishExp = 60;
			break;
		case 7:
			gold = 20;
			fishExp = 20;
			break;
		case 8:
			gold = 50;
			fishExp = 50;
			break;	
		case 10:
			gold = 18;
			fishExp = 18;
			break;
		case 11:
			gold = 10;
			fishExp = 10;
			break;
		case 12:
			gold = 14;
			fishExp = 14;
			break;
		case 13:
			gold = 16;
			fishExp = 16;
			break;
		case 14:
			gold = 40;
			fishExp = 40;
			break;
		}
		
		// Update does nothing until this is set in Start.
		isAlive = true;
	}
	
	void SetPathTyp(int t)
	{
		pathT = t;
	}
	
	void SetLine(int l)
	{
		pathTyp = l;
	}
	
	void SetDis(float d)
	{
		delayTime = d;
	}
	
	void SetDelay(float t)
	{
		delayTime2 = t;
	}
	
	void Awake()
	{
		// Both children must exist, because Update and OnTriggerEnter animate or destroy them.
		fish_m = transform.FindChild("fish").gameObject;
		fish_y = transform.FindChild("fish_y").gameObject;
	}
	
	void Update()
	{
		if(PublicData.isGameSus || !isAlive) return;
		if(isShoot)
		{
			// Moves along local z only between StartShoot (0.5 s) and StopShoot (1.3 s), about
			// 0.36 units per lunge.
			transform.Translate(0,0,speed*speedRate*Time.deltaTime);
		}
		
		if(ShootFish)
		{
			if(shootCD > 0)
				shootCD -= Time.deltaTime;
			else
			{
				fish_m.GetComponent<tk2dAnimatedSprite>().Play("run");
				fish_y.GetComponent<tk2dAnimatedSprite>().Play("run");
				Invoke("StartShoot",0.5f);
				Invoke("StopShoot",1.3f);
				// The cooldown resets to 2 s, so after the first lunge a new one starts every 2 s,
				// overriding the inspector value.
				shootCD = 2f;
			}
		}
		
	}
	
	void StartShoot()
	{
		isShoot = true;
	}
	
	void StopShoot()
	{
		isShoot = false;
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Only colliders on layer 11 kill the fish; any other trigger is ignored.
		if(other.gameObject.layer == 11)
		{
			if(SoundManager.GetInstance().ShakeOn)
			{
				Handheld.Vibrate();
			}
			// Detaching keeps the parent group's movement and destruction from affecting the dying
			// fish.
			transform.parent = null;
			isAlive = false;
			
			fish_m.GetComponent<tk2dAnimatedSprite>().Play("die");
			Destroy(fish_y);
			
			iTween.MoveBy(gameObject,iTween.Hash("x",1.2f,"y",0,"z",0,"time",0.4f,"islocal",true));
			iTween.ScaleBy(gameObject,iTween.Hash("x",1.2f,"y",1.2f,"z",1.2f,"time",0.4f,"islocal",true));
			// Disabling the collider stops a second hit from scheduling another reward.
			gameObject.collider.enabled = false;
			PublicData.isCatch = true;
			// The 0.4 s delay matches the move and scale tweens.
			Invoke("AddGold",0.4f);
		}
	}
	
	void AddGold()
	{
		// When isBroken is set, no experience or gold is given, but the fish is still destroyed.
		if (!PublicData.isBroken)
		{
			int realGold = 0;
			expBar.SendMessage("AddExp",fishExp);
			if (PublicData.isSuper)
			{
				// Jin_AddGoldFactor is added once in both formulas. Example outside super mode:
				// gold 10, multiplier 1, other terms 0, factor 0.2 gives (int)(10 * 1.2) = 12.
				realGold = (int)(gold * (2 + PublicData.additionalRate + PublicData.Jin_AddGoldFactor + PublicData.Scene_GoldAddtive));
			}
			else
			{
				// Outside super mode, base gold adds to the super meter; reaching 1000 sends
				// SuperNet to the net and caps the meter.
				PublicData.superGoldCount += (int)gold;
				if (PublicData.superGoldCount >= 1000)
				{
					netC.SendMessage("SuperNet");
					PublicData.superGoldCount = 1000;
				}
				realGold = (int)(gold * (PublicData.multiplier + PublicData.additionalRate + PublicData.Jin_AddGoldFactor + PublicData.Scene_GoldAddtive));
			}
			if (PublicData.comboCount > 1)
			{
				// The combo is added after the multiplier; for example, 12 gold with a combo of 3
				// pays 15.
				realGold += PublicData.comboCount;
			}
			GameObject go = (GameObject)Instantiate(Resources.Load("gold"),transform.position,Quaternion.identity);
			
			go.SendMessage("SetGold",(float)realGold);
			
			// The fish type and the final gold amount are passed on, so mission counters can
			// advance.
			PublicData.AddFishCount(fishTyp,realGold);
		}
		Die();
		Destroy(gameObject);
	}
	
	void LookAtPoint(Vector3 t)
	{
		
		// Gets the direction to t in the XY plane in degrees (3.1415 ≈ π); a target straight above
		// gives 90, so the x rotation becomes −90.
		float angle = Mathf.Atan2(t.y - transform.position.y, t.x - transform.position.x);
		angle = angle *180 / 3.1415f;
		transform.localEulerAngles = new Vector3(-1.0f*angle,90,0);
	}
	
	void Turn(float num)
	{
	}
	
	void Die()
	{
	}
	
}
