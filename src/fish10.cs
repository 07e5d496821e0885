/*
 * Drives a type 10 fish. After a 0.3 s start it picks one of ten paths, pathfish10_1 to
 * pathfish10_10, at random, waits out delayTime, then moves along the path by percentage. It
 * alternates normal speed with short faster bursts at random intervals, and reaching the end
 * destroys it without reward. A hit on layer 11 plays the death effects, and 0.4 s later AddGold
 * grants experience, gold and super-net progress as the other fish do, recording the catch under
 * type 10.
 */
using UnityEngine;

public class fish10 : MonoBehaviour
{
    private int fishTyp=10;
    private float turnTime;
    public float moveSpeed = 1f;
    public float shootSpeed = 3f;
    public float shootCD = 1f;
    private GameObject fish_m;
    private GameObject fish_y;
    public int pathTyp = 111;
    public float fishExp = 200;
    private float gold = 5;
    private Transform[] path;
    private float currentPathPercent;
    private float percentsPerSecond = 0.12f;
    private bool isAlive;
    private bool isShoot;
    public float delayTime;
    private float dTime;
    private GameObject expBar;
    public int pathT;
    private GameObject netC;
    // Use this for initialization
    void Start()
    {
        expBar = GameObject.Find("ExpBar");
        netC = GameObject.Find("wang");
        // Start overrides the field defaults, so each catch is worth 18 gold and 18 exp.
        gold = 18;
        fishExp = 18f;
        Invoke("Ini", 0.3f);
    }

    void Ini()
    {
        // Integer Random.Range excludes its upper bound, so t runs from 1 to 10.
        int t = Random.Range(1,11);
        path = GameObject.Find("pathfish10_"+t).GetComponent<FishPath>().path;
        dTime = delayTime;
        isAlive = true;
    }
   
    /// <summary>
    /// Any positive value stores 1; zero or a negative value stores 0.
    /// </summary>
    void SetPathTyp(float t)
    {
        if (t > 0)
        {
            pathT = 1;
        }
        else
        {
            pathT = 0;
        }
    }

    void Awake()
    {
        fish_m = transform.FindChild("fish").gameObject;
        fish_y = transform.FindChild("fish_y").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (isAlive && PublicData.isStart && !PublicData.isGameSus)
        {

            if (dTime > 0)
            {
                dTime -= Time.deltaTime;
            }
            else
            {
                // Progress per frame is speed times speedRate times 0.12 times frame time, using
                // shootSpeed while a burst is active. At speedRate 1 a full path takes about 8.3 s
                // at normal speed.
                if (currentPathPercent < 1f)
                {
                    if (isShoot)
                    {
                        currentPathPercent += shootSpeed * PublicData.speedRate * percentsPerSecond * Time.deltaTime;
                        iTween.PutOnPath(gameObject, path, currentPathPercent);
                        Vector3 lookPos = iTween.PointOnPath(path, currentPathPercent + 0.04f);
                    }
                    else
                    {
                        currentPathPercent += moveSpeed * PublicData.speedRate * percentsPerSecond * Time.deltaTime;
                        iTween.PutOnPath(gameObject, path, currentPathPercent);
                        Vector3 lookPos = iTween.PointOnPath(path, currentPathPercent + 0.04f);
                    }
                }
                else
                {
                    isAlive = false;
                    Destroy(gameObject);
                }
                // After a burst starts, the next one is due 0.6 to 2.4 s later, since
                // Random.Range(6, 25) yields 6 to 24 tenths.
                if (shootCD > 0)
                {
                    shootCD -= Time.deltaTime;
                }
                else
                {
                    fish_m.GetComponent<tk2dAnimatedSprite>().Play("run");
                    fish_y.GetComponent<tk2dAnimatedSprite>().Play("run");
                    // isShoot is on from 0.7 s to 1.5 s after the run animation starts.
                    Invoke("StartShoot", 0.7f);
                    Invoke("StopShoot", 1.5f);
                    shootCD =Random.Range(6,25)/10f;
                }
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

    /// <summary>
    /// Unlike type 9 in the general fish, this fish never sets isBroken; its collider is disabled
    /// so the capture runs once.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 11)
        {
            if (SoundManager.GetInstance().ShakeOn)
            {
                Handheld.Vibrate();
            }

            isAlive = false;
            fish_m.GetComponent<tk2dAnimatedSprite>().Play("die");
            Destroy(fish_y);
            iTween.MoveBy(gameObject, iTween.Hash("x", 1.2f, "y", 0, "z", 0, "time", 0.4f, "islocal", true));
            
            iTween.ScaleBy(gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "time", 0.4f, "islocal", true));
            gameObject.collider.enabled = false;
            PublicData.isCatch = true;
            Invoke("AddGold", 0.4f);
        }

    }

    /// <summary>
    /// The reward is skipped while PublicData.isBroken is set, but the object is destroyed either
    /// way. Example: 18 gold with multiplier 1 and no bonuses gives 18, or 36 in super mode, and
    /// the super-net counter grows by 18.
    /// </summary>
    void AddGold()
    {
        if (!PublicData.isBroken)
        {
            int returnGold = 0;

            expBar.SendMessage("AddExp", fishExp);

            if (PublicData.isSuper)
            {
                returnGold = (int)(gold * (2.0f + PublicData.additionalRate + PublicData.Jin_AddGoldFactor + PublicData.Scene_GoldAddtive));
            }
            else
            {
                returnGold = (int)(gold * (PublicData.multiplier + PublicData.additionalRate + PublicData.Jin_AddGoldFactor + PublicData.Scene_GoldAddtive));
                PublicData.superGoldCount += (int)gold;
                if (PublicData.superGoldCount >= 1000)
                {
                    netC.SendMessage("SuperNet");
                    // The counter is clamped at 1000 once SuperNet has been sent.
                    PublicData.superGoldCount = 1000;
                }
            }
            PublicData.goldPerLift += returnGold;
            // The combo bonus is added after goldPerLift, so only the coin and the catch record
            // include it.
            if (PublicData.comboCount > 1)
            {
                returnGold += PublicData.comboCount;
            }
            GameObject g = (GameObject)Instantiate(Resources.Load("gold"), transform.position, Quaternion.identity);
            g.SendMessage("SetGold", (float)returnGold);
            PublicData.AddFishCount(fishTyp, returnGold);

        }
        Die();
        Destroy(gameObject);


    }

    /// <summary>
    /// Same heading calculation as the other fish: the atan2 angle in degrees, negated, becomes the
    /// x rotation with y fixed at 90.
    /// </summary>
    void LookAtPoint(Vector3 t)
    {
        float angle = Mathf.Atan2(t.y - transform.position.y, t.x - transform.position.x);
        angle = angle * 180 / 3.1415f;
        transform.localEulerAngles = new Vector3(-1 * angle, 90, 0);
    }

    void Turn(float num)
    {
       
    }

    void Die()
    {

    }
}
