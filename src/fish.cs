/*
 * Drives one fish from spawn to capture. Type 0 swims freely inside PublicData's bounds, bouncing
 * off the edges and turning at random, and hides while PublicData.isYuChao is set. Every other
 * type waits out an optional delay, then follows a named FishPath by percentage. A hit from a
 * layer 11 collider plays the death effects, and 0.4 s later AddGold grants experience, gold and
 * super-net progress unless PublicData.isBroken is set. Motion happens only while
 * PublicData.isStart is true and isGameSus is false.
 */
using UnityEngine;

public class fish : MonoBehaviour
{

    public int fishTyp=0;
    private float turnTime;
    public float moveSpeed = 1f;
    public float shootSpeed = 3f;
    public float shootCD = 1f;
    private GameObject fish_m;
    private GameObject fish_y;
    /// <summary>
    /// pathTyp is appended to the path object's name in Ini. For example, type 3 with pathTyp 111
    /// follows pathfish3_111, or 1pathfish3_111 when pathT is 1.
    /// </summary>
    public int pathTyp = 111;
    public float fishExp = 10;
    private float gold = 10;
    private Transform[] path;
    private float currentPathPercent;
    /// <summary>
    /// Fraction of the path covered per second at speed 1 and speedRate 1. A full path takes about
    /// 8.3 s at moveSpeed 1 and about 2.8 s at shootSpeed 3.
    /// </summary>
    private float percentsPerSecond = 0.12f;
    /// <summary>
    /// Stays false until Ini runs, so Update does nothing for a delayed fish in its first 0.3 s; it
    /// turns false again once the fish is caught.
    /// </summary>
    private bool isAlive;
    private bool isShoot;
    public float delayTime;
    private float dTime;
    private GameObject expBar;
    public int pathT;
    private GameObject netC;
    private bool isSleep;

    /// <summary>
    /// Position saved by Sleep and restored by WakeUp.
    /// </summary>
    private Vector3 temp_Po;
    // Use this for initialization
    void Start()
    {
        expBar = GameObject.Find("ExpBar");
        netC = GameObject.Find("wang");
        // Start sets gold and exp to 10 before Ini runs, so type 9, whose Ini cases leave them
        // untouched, keeps these values.
        gold = 10;
        fishExp = 10f;
        // Other types wait 0.3 s before Ini looks up their path, so a SetPathTyp message sent
        // before then still decides which path set is used.
        if (fishTyp == 0)
        {
            Ini();
        }
        else
        {
            Invoke("Ini", 0.3f);
        }
        
    }

    void Ini()
    {
        // pathT 0 selects path objects named pathfishN_pathTyp, and pathT 1 selects those with a
        // leading 1. In the same step each type's catch value is set, with gold and exp given the
        // same number.
        if (pathT == 0)
        {
            switch (fishTyp)
            {
                case 0:
                    gold = 10;
                    fishExp = 10f;
                    break;
                case 1:
                    path = GameObject.Find("pathfish1_" + pathTyp).GetComponent<FishPath>().path;
                    gold = 6;
                    fishExp = 6;
                    break;
                case 2:
                    path = GameObject.Find("pathfish2_" + pathTyp).GetComponent<FishPath>().path;
                    gold = 8;
                    fishExp = 8;
                    break;
                case 3:
                    path = GameObject.Find("pathfish3_" + pathTyp).GetComponent<FishPath>().path;
                    gold = 14;
                    fishExp = 14f;
                    break;
                case 4:
                    path = GameObject.Find("pathfish4_" + pathTyp).GetComponent<FishPath>().path;
                    gold = 10;
                    fishExp = 10f;
                    break;
                case 5:
                    if (Random.Range(0, 1) == 0)
                    {
                        path = GameObject.Find("pathfish5_" + pathTyp).GetComponent<FishPath>().path;
                    }
                    else
                    {
                        path = GameObject.Find("pathfish5_" + pathTyp + "1").GetComponent<FishPath>().path;
                    }
                    gold = 25;
                    fishExp = 25f;
                    break;
                case 6:
                    if (Random.Range(0, 1) == 0)
                    {
                        path = GameObject.Find("pathfish6_" + pathTyp).GetComponent<FishPath>().path;
                    }
                    else
                    {
                        path = GameObject.Find("pathfish6_" + pathTyp + "1").GetComponent<FishPath>().path;
                    }
                    gold = 60;
                    fishExp = 60f;
                    break;
                case 7:
                    if (Random.Range(0, 1) == 0)
                    {
                        path = GameObject.Find("pathfish7_" + pathTyp).GetComponent<FishPath>().path;
                    }
                    else
                    {
                        path = GameObject.Find("pathfish7_" + pathTyp + "1").GetComponent<FishPath>().path;
                    }
                    gold = 20;
                    fishExp = 20f;
                    break;
                case 8:
                    path = GameObject.Find("pathfish8_" + pathTyp).GetComponent<FishPath>().path;
                    gold = 50;
                    fishExp = 50f;
                    break;
                case 9:
                    if (Random.Range(0, 1) == 0)
                    {
                        path = GameObject.Find("pathfish9_" + pathTyp).GetComponent<FishPath>().path;
                    }
                    else
                    {
                        path = GameObject.Find("pathfish9_" + pathTyp + "1").GetComponent<FishPath>().path;
                    }
                    break;
                case 10:
                    // Type 10 uses one fixed path object and ignores pathTyp.
                    path = GameObject.Find("pathfish10").GetComponent<FishPath>().path;
                    gold = 18;
                    fishExp = 18f;
                    break;
            }
        }
        else
        {
            switch (fishTyp)
            {
                case 1:
                    path = GameObject.Find("1pathfish1_" + pathTyp).GetComponent<FishPath>().path;
                    gold = 6;
                    fishExp = 6;
                    break;
                case 2:
                    path = GameObject.Find("1pathfish2_" + pathTyp).GetComponent<FishPath>().path;
                    gold = 8;
                    fishExp = 8;
                    break;
                case 3:
                    path = GameObject.Find("1pathfish3_" + pathTyp).GetComponent<FishPath>().path;
                    gold = 14;
                    fishExp = 14f;
                    break;
                case 4:
                    path = GameObject.Find("1pathfish4_" + pathTyp).GetComponent<FishPath>().path;
                    gold = 10;
                    fishExp = 10f;
                    break;
                case 5:
                    path = GameObject.Find("1pathfish5_" + pathTyp).GetComponent<FishPath>().path;
                    gold = 25;
                    fishExp = 25f;
                    break;
                case 6:
                    path = GameObject.Find("1pathfish6_" + pathTyp).GetComponent<FishPath>().path;
                    gold = 60;
                    fishExp = 60f;
                    break;
                case 7:
                    path = GameObject.Find("1pathfish7_" + pathTyp).GetComponent<FishPath>().path;
                    gold = 20;
                    fishExp = 20f;
                    break;
                case 8:
                    path = GameObject.Find("1pathfish8_" + pathTyp).GetComponent<FishPath>().path;
                    gold = 50;
                    fishExp = 50f;
                    break;
                case 9:
                    path = GameObject.Find("1pathfish9_" + pathTyp).GetComponent<FishPath>().path;
                    break;
                case 10:
                    path = GameObject.Find("pathfish10").GetComponent<FishPath>().path;
                    gold = 18;
                    fishExp = 18f;
                    break;

            }
        }
        // The delay counts down only from here, once the path is known and isAlive lets Update
        // run.
        dTime = delayTime;
        isAlive = true;
    }

    void complete()
    {

    }

    /// <summary>
    /// Parks the fish far to the right at x 50 instead of disabling it, so Update keeps running and
    /// can call WakeUp later.
    /// </summary>
    void Sleep() {
        temp_Po = transform.position;
        transform.position = new Vector3(50f,0,0);
        isSleep = true;
    }

    void WakeUp() {
        transform.position = temp_Po;
        isSleep = false;

    }

    /// <summary>
    /// Any positive value picks the 1-prefixed path set; zero or a negative value picks the plain
    /// set.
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

            if (fishTyp == 0)
            {
                if (!PublicData.isYuChao)
                {
                    if (isSleep) {
                        WakeUp();
                    }
                    
                    // Free swimmers move along their local negative x axis, so the z rotation
                    // alone sets the heading.
                    transform.Translate(-moveSpeed * PublicData.speedRate * Time.smoothDeltaTime, 0, 0);
                    // Each edge check clamps the fish onto the limit, mirrors its heading across
                    // that wall and restarts the turn timer at 2 to 5 s. Right wall example: at z
                    // 200 the fish heads right and slightly up; rotating by 180 - 40 = 140 gives
                    // 340, heading left and slightly up.
                    if (transform.localPosition.x > PublicData.frightLimit)
                    {
                        Vector3 pos = transform.localPosition; Vector3 rot = transform.localEulerAngles;
                        transform.localPosition = new Vector3(PublicData.frightLimit, pos.y, pos.z);
                        if (rot.z > 180)
                        {
                            transform.Rotate(0, 0, 180 - (rot.z - 180) * 2);
                        }
                        else
                        {
                            transform.Rotate(0, 0, -1 * (180 - (180 - rot.z) * 2));
                        }
                        turnCD = Random.Range(2, 6);
                    }
                    // Left wall: at z 20 the fish heads left; rotating by 180 - 40 = 140 gives
                    // 160, heading right with the same vertical motion.
                    if (transform.localPosition.x < PublicData.fleftLimit)
                    {
                        Vector3 pos = transform.localPosition; Vector3 rot = transform.localEulerAngles;
                        transform.localPosition = new Vector3(PublicData.fleftLimit, pos.y, pos.z);
                        if (rot.z < 90)
                        {
                            transform.Rotate(0, 0, 180 - (rot.z) * 2);
                        }
                        else
                        {
                            transform.Rotate(0, 0, -1 * (180 - (360 - rot.z) * 2));
                        }
                        turnCD = Random.Range(2, 6);
                    }
                    // Top wall: at z 300 the fish heads up; rotating by 180 - 60 = 120 gives 60,
                    // heading down with the same horizontal motion.
                    if (transform.localPosition.y > PublicData.fupLimit)
                    {
                        Vector3 pos = transform.localPosition; Vector3 rot = transform.localEulerAngles;
                        transform.localPosition = new Vector3(pos.x, PublicData.fupLimit, pos.z);
                        if (rot.z > 270)
                        {
                            transform.Rotate(0, 0, 180 - (rot.z - 270) * 2);
                        }
                        else
                        {
                            transform.Rotate(0, 0, -1 * (180 - (270 - rot.z) * 2));
                        }
                        turnCD = Random.Range(2, 6);
                    }
                    // Bottom wall: at z 120 the fish heads down; rotating by 180 - 60 = 120 gives
                    // 240, heading up.
                    if (transform.localPosition.y < PublicData.fdownLimit)
                    {
                        Vector3 pos = transform.localPosition; Vector3 rot = transform.localEulerAngles;
                        transform.localPosition = new Vector3(pos.x, PublicData.fdownLimit, pos.z);
                        if (rot.z > 90)
                        {
                            transform.Rotate(0, 0, 180 - (rot.z - 90) * 2);
                        }
                        else
                        {
                            transform.Rotate(0, 0, -1 * (180 - (90 - rot.z) * 2));
                        }
                        turnCD = Random.Range(2, 6);
                    }
                    // When the timer runs out, the fish turns by a random 30 to 219 degrees and
                    // waits another 2 to 5 s.
                    if (turnCD > 0)
                    {
                        turnCD -= Time.deltaTime;
    
                    }
                    else
                    {
                        transform.Rotate(0, 0,Random.Range(30,220));
                        turnCD = Random.Range(2, 6);
                    }
                }
                else {
                    // While isYuChao is set, the free swimmer is parked off screen and later
                    // resumes from its saved spot.
                    if (!isSleep) {
                        Sleep();
                    }
                }
            }
            else
            {
                if (dTime > 0)
                {
                    dTime -= Time.deltaTime;
                }
                else
                {
                    if (!isSleep)
                    {
                        // Progress grows by speed times speedRate times percentsPerSecond times
                        // frame time. The fish is then faced toward a point 0.04 further along the
                        // path.
                        if (currentPathPercent < 1f)
                        {
                            if (isShoot)
                            {
                                currentPathPercent += shootSpeed * PublicData.speedRate * percentsPerSecond * Time.deltaTime;
                                iTween.PutOnPath(gameObject, path, currentPathPercent);
                                Vector3 lookPos = iTween.PointOnPath(path, currentPathPercent + 0.04f);
                                LookAtPoint(lookPos);
                            }
                            else
                            {
                                currentPathPercent += moveSpeed * PublicData.speedRate * percentsPerSecond * Time.deltaTime;
                                iTween.PutOnPath(gameObject, path, currentPathPercent);
                                Vector3 lookPos = iTween.PointOnPath(path, currentPathPercent + 0.04f);
                                LookAtPoint(lookPos);
                            }
                        }
                        else
                        {
                            // These types loop by jumping back to 0.265 of the path; every other
                            // type is destroyed at the end without any reward.
                            if (fishTyp == 9 || fishTyp == 0)
                            {
                                currentPathPercent = 0.265f;
                            }
                            else
                            {
                                isAlive = false;
                                Destroy(gameObject);
                            }
                        }
                    }
                    // Shooting types run a burst cycle: when shootCD expires, the run animation
                    // starts. Speed switches to shootSpeed from 0.7 s to 1.5 s later, and the
                    // timer resets to 2 s, so a burst begins about every 2 s.
                    if (fishTyp == 7 || fishTyp == 3 || fishTyp == 4 || fishTyp == 9)
                    {
                        if (shootCD > 0)
                        {
                            shootCD -= Time.deltaTime;
                        }
                        else
                        {
                            fish_m.GetComponent<tk2dAnimatedSprite>().Play("run");
                            fish_y.GetComponent<tk2dAnimatedSprite>().Play("run");
                            Invoke("StartShoot", 0.7f);
                            Invoke("StopShoot", 1.5f);
                            shootCD = 2f;
                        }
                    }

                    // Type 9 also hides during isYuChao, but only once its delay has elapsed.
                    if (fishTyp == 9)
                    {
                        if (PublicData.isYuChao)
                        {
                            if (!isSleep)
                            {
                                Sleep();
                            }
                        }
                        else {
                            if (isSleep) {
                                WakeUp();
                            }
                        }
                    }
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
    /// Only colliders on layer 11 catch a fish. Disabling the collider below stops a second hit
    /// from running the capture again.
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
            if (fishTyp==0) {
               // Free swimmers sink along local z, while path fish shift along local x. Both
               // tweens last 0.4 s, matching the AddGold delay.
               iTween.MoveBy(gameObject, iTween.Hash("x", 0, "y", 0, "z", -1.2f, "time", 0.4f, "islocal", true));
            }
            else {
               iTween.MoveBy(gameObject, iTween.Hash("x", 1.2f, "y", 0, "z", 0, "time", 0.4f, "islocal", true));
            }
            
            iTween.ScaleBy(gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "time", 0.4f, "islocal", true));
            gameObject.collider.enabled = false;
            // Catching type 9 outside super mode sets the shared isBroken flag and messages the
            // net. While that flag is set, any fish whose AddGold runs grants nothing.
            if (!PublicData.isSuper && fishTyp == 9)
            {
                if (SoundManager.GetInstance().SoundOn)
                {
                    GameObject.Find("bombs").GetComponent<AudioSource>().Play();
                }
                PublicData.isBroken = true;
                netC.SendMessage("Broken");
            }
            PublicData.isCatch = true;
            Invoke("AddGold", 0.4f);
        }

    }

    /// <summary>
    /// Grants the catch: exp goes to the ExpBar by message. Gold is the base value times the sum of
    /// a multiplier and three bonus factors, with 2.0 replacing PublicData.multiplier in super
    /// mode. Example: base 10, multiplier 1 and zero bonuses give 10, or 20 in super mode.
    /// </summary>
    void AddGold()
    {
        if (!PublicData.isBroken) {
            int returnGold = 0;

            expBar.SendMessage("AddExp", fishExp);

            if (PublicData.isSuper)
            {
                returnGold = (int)(gold * (2.0f + PublicData.additionalRate + PublicData.Jin_AddGoldFactor + PublicData.Scene_GoldAddtive));
            }
            else
            {
                returnGold = (int)(gold * (PublicData.multiplier + PublicData.additionalRate + PublicData.Jin_AddGoldFactor + PublicData.Scene_GoldAddtive));
                // Outside super mode the base gold, not the multiplied amount, fills the super-net
                // counter. Reaching 1000 sends SuperNet and clamps the counter at 1000.
                PublicData.superGoldCount += (int)gold;
                if (PublicData.superGoldCount >= 1000)
                {
                    netC.SendMessage("SuperNet");
                    PublicData.superGoldCount = 1000;
                }
            }
            // goldPerLift is updated before the combo bonus, so it excludes that bonus. The combo
            // count is added only above 1; combo 3 turns 10 into 13 on the spawned coin and in
            // AddFishCount.
            PublicData.goldPerLift += returnGold;
            if (PublicData.comboCount > 1)
            {
                returnGold += PublicData.comboCount;
            }
            GameObject g = (GameObject)Instantiate(Resources.Load("gold"), transform.position, Quaternion.identity);
            g.SendMessage("SetGold", (float)returnGold);
            PublicData.AddFishCount(fishTyp, returnGold);

        }
        // Die runs even when the reward was skipped, so the live counters are still decremented.
        Die();
        Destroy(gameObject);


    }

    /// <summary>
    /// Converts the direction to the target into degrees with atan2 and writes it as the negated x
    /// Euler angle, with y fixed at 90. A target straight above gives 90 degrees and an x angle of
    /// -90.
    /// </summary>
    void LookAtPoint(Vector3 t)
    {
        float angle = Mathf.Atan2(t.y - transform.position.y, t.x - transform.position.x);
        angle = angle * 180 / 3.1415f;
        transform.localEulerAngles = new Vector3(-1 * angle, 90, 0);
    }

    /// <summary>
    /// Seconds until a free swimmer's next random turn; it is reset to 2 to 5 after every bounce or
    /// turn.
    /// </summary>
    private float turnCD =2;
    void Turn(float num)
    {
      
    }

    /// <summary>
    /// Decrements the shared live counters for type 9 and type 0 fish; other types keep no count
    /// here.
    /// </summary>
    void Die()
    {
        if (fishTyp == 9)
        {
            PublicData.badfishNum--;
        }
        else if (fishTyp == 0) {
            PublicData.jinyuNum--;
        }
    }

}
