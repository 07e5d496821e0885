/*
 * Moves the fishing net by device tilt inside rectangle limits and runs its cast, called a flip. A
 * flip costs gold, drops the net, enables the pai collider and animates the pai model. Half a
 * second later it restores everything. When TouchFinshingOn is false, Update triggers a flip from
 * the gyro's x rotation rate or a drop in acceleration y. When it is true, StartFlip triggers it
 * on touch. Flip calls Flip2. FlipEnd then closes the collider and counts a combo, and FlipBack
 * resets position, model and super or broken state. Catch, broken, super and combo state is shared
 * through PublicData. SetPai must run first, since it assigns pai_m and pai_co.
 */
using UnityEngine;
using System.Collections;

public class netControl : MonoBehaviour 
{
    /// <summary>
    /// Tilt movement multiplier, set in Start from the move_sen preference.
    /// </summary>
    public float speed;
    /// <summary>
    /// Tilt threshold for a flip, set in Start from fish_sen. Higher sensitivity gives a lower
    /// threshold.
    /// </summary>
    public float flipLimit;
    /// <summary>
    /// True from the start of a flip until FlipBack. While true, no new flip starts and tilt does
    /// not move the net.
    /// </summary>
    public bool isFlip;
    private GameObject pai;
    Vector3 preFlipPos;
    [SerializeField]
    GameObject paiList;
    [SerializeField]
    goldRec _gR;
    [SerializeField]
    UISprite comboS;
    [SerializeField]
    UILabel comboL;
    [SerializeField]
    GameObject comboUI;
    [SerializeField]
    Texture texture1;
    [SerializeField]
    Texture texture2;
    [SerializeField]
    Material paiMa;
    [SerializeField]
    Transform wT;
    [SerializeField]
    AudioSource waters;
    [SerializeField]
    AudioSource waters2;
    [SerializeField]
    AudioSource waters22;
    [SerializeField]
    AudioSource paiShows;
    [SerializeField]
    UISlider superSlider;
    /// <summary>
    /// Remaining seconds of the current combo window, counted down in Update.
    /// </summary>
    float comboCD;
    /// <summary>
    /// Length of the current combo window: 10 s for the first combo, 20% shorter for each further
    /// one, back to 10 in CancelCombo.
    /// </summary>
    private float comboTime = 10;

    [SerializeField]
    private float VerticalAngleLimt = 0.25f;
    [SerializeField]
    private float HorizontalAngleLimt = 0.20f;
    /// <summary>
    /// Cooldown between flips in seconds. It starts at 0.5, so no flip can fire in the first half
    /// second. Every trigger resets it to 0.5.
    /// </summary>
    private float FlipCd = 0.5f;


    GameObject pai_m;
    GameObject pai_co;
    tk2dAnimatedSprite pai_a;

    public bool isSuperNet;

    [SerializeField]
    GameObject award;
    [SerializeField]
    GameObject gameControl;
    [SerializeField]
    GameObject leiS;
    bool isGro;


    /// <summary>
    /// Acceleration y of this frame and the previous one, compared by the non-gyro flip test.
    /// </summary>
    private float accz = 0.0f;
    private float last_accz = 0.0f;

    /// <summary>
    /// When true, flips come only from StartFlip and ToturialFlip. When false, Update's tilt test
    /// triggers them.
    /// </summary>
    public bool TouchFinshingOn = true;
  
    public static netControl Instance;
    /// <summary>
    /// Cleared when a flip starts and set again by FlipBack or after 0.6 s by WiaittoEnableTouch.
    /// CheckInOneSces flips only while it is true.
    /// </summary>
    public bool Touched;


    float HGradient;
    float VGradient;
    float LastAccelerateX = 0;     //上一次记录的加速度数据
    float LastAccelerateY = 0;     //上一次记录的加速度数据
    float PaiHeight, PaiWidth;
  

	void Awake()
	{
        Instance = this;
	}

	// Use this for initialization
	void Start () 
    {
        isFlip = false;
        // Interpolates between the PublicData bounds. A move_sen of 0 gives moveSen_min, 1 gives
        // moveSen_max and 0.5 the midpoint.
        speed = PublicData.moveSen_min + (PublicData.moveSen_max - PublicData.moveSen_min) * PlayerPrefs.GetFloat("move_sen");
        // Runs the other way. A fish_sen of 0 gives fishSen_max, the hardest flip, and 1 gives
        // fishSen_min.
        flipLimit = PublicData.fishSen_max - (PublicData.fishSen_max - PublicData.fishSen_min) * PlayerPrefs.GetFloat("fish_sen");
        StartCoroutine("waitForAssignAward");
        // When the gyro cannot be enabled, the acceleration baseline is seeded here so the first
        // frame's drop test has a previous value.
        Input.gyro.enabled = true;
        if (Input.gyro.enabled)
        {
            isGro = true;
        }
        else
        {
            last_accz = Input.acceleration.y;
        }
      
        // Screen size per unit of tilt limit: an 800-pixel width over 2 × 0.20 gives 2000.
        HGradient = Screen.width / (2.0f * this.HorizontalAngleLimt);
        VGradient = Screen.height / (2.0f * this.VerticalAngleLimt);
        // The net's movement box comes from the local positions of the LeftLimt, RightLimt,
        // TopLimt and BottomLimt siblings. It is stored in PublicData and clamped against in
        // Update.
        PublicData.leftLimit = transform.parent.FindChild("LeftLimt").transform.localPosition.x;

        PublicData.rightLimit = transform.parent.FindChild("RightLimt").transform.localPosition.x;
      
        PublicData.upLimit = transform.parent.FindChild("TopLimt").transform.localPosition.y;
     
        PublicData.downLimit = transform.parent.FindChild("BottomLimt").transform.localPosition.y;

    }

    /// <summary>
    /// Waits a frame at a time until Award.Instance exists, then keeps its object and hides it
    /// until StartAward shows it.
    /// </summary>
    System.Collections.IEnumerator waitForAssignAward()
    {
        while (Award.Instance == null)
        {
            yield return 1;
        }
        award = Award.Instance.gameObject;
        NGUITools.SetActive(award ,false );
    }

    /// <summary>
    /// Picks the child net for index t: 0 to 7 map to pai_1 to pai_8, so t = 3 selects pai_4. Any
    /// other value falls back to pai_1.
    /// </summary>
    public void SetPai(int t)
    {
        switch (t)
        {
            case 0:
                pai = transform.FindChild("pai_1").gameObject;
                    break;
            case 1:
                pai = transform.FindChild("pai_2").gameObject;
                    break;
            case 2:
                pai = transform.FindChild("pai_3").gameObject;
                    break;
            case 3:
                pai = transform.FindChild("pai_4").gameObject;
                    break;
            case 4:
                pai = transform.FindChild("pai_5").gameObject;
                    break;
            case 5:
                pai = transform.FindChild("pai_6").gameObject;
                    break;
            case 6:
                pai = transform.FindChild("pai_7").gameObject;
                    break;
            case 7:
                pai = transform.FindChild("pai_8").gameObject;
                    break;
            default:
                pai = transform.FindChild("pai_1").gameObject;
                break;
        }
        // Every flip path uses these two references, so no flip may run before SetPai.
        pai_m = pai.transform.FindChild("pai").gameObject;
        pai_co = pai.transform.FindChild("paicollider").gameObject;
        // A newly chosen net always starts with the unbroken texture.
        paiMa.mainTexture = texture1;
    }

    /// <summary>
    /// 判断网是否停了X
    /// </summary>
    /// <returns></returns>
    bool IsNetXStop()
    {
        // Reports a stop only when acceleration x changed sign since the last call by less than
        // 0.1. A change from 0.04 to -0.03 (difference 0.07) counts; 0.3 to -0.2 (difference 0.5)
        // does not.
        bool isStop = false;
        // 判断渔网是在开始 加速，减速
        if (LastAccelerateX * Input.acceleration.x < 0) 
        {
            if (Mathf.Abs(Input.acceleration.x - LastAccelerateX) < 0.1f)
            {
                isStop = true;
            }
            else
            {
                isStop = false;
            }
        }
        // The baseline updates on every call, so each call compares with the previous call, not
        // with the previous frame.
        LastAccelerateX = Input.acceleration.x;
        return isStop;
    }

    /// <summary>
    /// 判断网是否停了
    /// </summary>
    /// <returns></returns>
    bool IsNetYStop()
    {
        // Same rule as IsNetXStop on the y axis: a sign change smaller than 0.1 counts as a stop.
        bool isStop = false;
        // 判断渔网是在开始 加速，减速
        if (LastAccelerateY * Input.acceleration.y < 0)
        {
            if (Mathf.Abs(Input.acceleration.y - LastAccelerateY) < 0.1f)
            {
                isStop = true;
            }
            else
            {
                isStop = false;
            }
        }
        LastAccelerateY = Input.acceleration.y;
        return isStop;
    }

    /// <summary>
    /// On Android the Escape key starts the pause sequence, but only after LoadMgr reports loading
    /// finished and while no InfoP object exists.
    /// </summary>
    private void OnGUI()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // 暂停
                if (LoadMgr.Instance && 
                    GameObject.Find("InfoP") == null &&
                    LoadMgr.Instance.LoadFinished)
                {
                    StartCoroutine("UserClickEscapeKey");
                }
            }
        }
    }

    /// <summary>
    /// Sets the pause flag first, so Update stops moving and flipping. It then tells the store,
    /// gift, tools, achievement and free-coin panels to close. PauseGame goes to gameControl 0.5 s
    /// later.
    /// </summary>
    private IEnumerator UserClickEscapeKey()
    {
        PublicData.isGameSus = true;
        GameObject.Find("StoreControl").SendMessage("CloseStore", SendMessageOptions.DontRequireReceiver);
        if (NetGiftMgr.Instance)
        {
            NetGiftMgr.Instance.Qiut();
        }
        if (NetToolsMgr.Instance)
        {
            NetToolsMgr.Instance.Qiut();
        }
        SceneControl.Instance.CloseAchv();
        PublicData.isGameSus = true;
        if (FreeCoins.Instance)
        {
            FreeCoins.Instance.QuitFreeCoinsAndOffineGold();
        }
        yield return new WaitForSeconds(0.5f);
        gameControl.SendMessage("PauseGame");
    }

	// Update is called once per frame
	void Update () 
    {
        // The gyro path is chosen per frame. It applies only while the x rotation rate is at least
        // 0.01; otherwise the acceleration test is used.
        if (Mathf.Abs(Input.gyro.rotationRate.x) < 0.01f)
        {
            isGro = false;
        }
        else
        {
            isGro = true;
        }
        // Movement, flips and the combo timer all halt while the game is paused, except during the
        // tutorial.
        if (!PublicData.isGameSus || PublicData.IsTutorial)
        {
            if (!isFlip)
            {
                if (FlipCd > 0)
                { FlipCd -= Time.deltaTime; }
                else
                {
                    if (!TouchFinshingOn)
                    {

                        if (isGro)
                        {
                            PersonalLog.LogError("netContro||Update||Input.gyro.rotationRate.x= " + Input.gyro.rotationRate 
                                + "flipLimit/1.25f" + flipLimit / 1.25f);
                            // The gyro trigger fires above flipLimit / 1.25, for example 4 when
                            // flipLimit is 5. The cooldown resets even when Flip cannot afford the
                            // cost, so a retry waits another 0.5 s.
                            if (Input.gyro.rotationRate.x > flipLimit / 1.25f)
                            {
                                Flip();
                                FlipCd = 0.5f;
                            }
                        }
                        else
                        {
                            accz = Input.acceleration.y; 
                            // The acceleration trigger fires when y falls by more than flipLimit /
                            // 20 within one frame, for example more than 0.25 when flipLimit is 5.
                            if (((last_accz - accz) > flipLimit / 20.0f))
                            {
                                Flip();
                                FlipCd = 0.5f;

                            }
                        }                


                    }
                }
    
                // Checked again because a flip started just above sets isFlip, so the net does not
                // move in the frame it drops.
                if (!isFlip)
                {
                    Vector3 dir = Vector3.zero;

                    // we assume that device is held parallel to the ground
                    // and Home button is in the right hand 

                    // remap device acceleration axis to game coordinates:
                    //  1) XY plane of the device is mapped onto XZ plane
                    //  2) rotated 90 degrees around Y axis
                    dir.x = Input.acceleration.x;
                    // Device x drives local x, and negated device y drives local z.
                    dir.z = -1*Input.acceleration.y;
                    // Normalising only vectors longer than 1 caps speed on strong tilt but keeps
                    // small tilts proportional.
                    if (dir.sqrMagnitude > 1)
                           dir.Normalize();
                    dir *= Time.smoothDeltaTime;
                    // An InfoP instance can freeze movement through canmove. Without one, the net
                    // always moves.
                    if (InfoP.Instance)
                    {
                        if (InfoP.Instance.canmove)
                        {
                            // Move object
                            transform.Translate(dir * speed * 1.5f);
                        }
                    }
                    else 
                    {
                        // Move object
                        transform.Translate(dir * speed * 1.5f);
                    }

                }

                // Clamps the local position into the limit box after every move, one axis bound at
                // a time.
                if (transform.localPosition.x > PublicData.rightLimit)
                {
                    Vector3 pos = transform.localPosition;
                    transform.localPosition = new Vector3(PublicData.rightLimit, pos.y, pos.z);
                }
                if (transform.localPosition.x < PublicData.leftLimit)
                {
                    Vector3 pos = transform.localPosition;
                    transform.localPosition = new Vector3(PublicData.leftLimit, pos.y, pos.z);
                }
                if (transform.localPosition.y > PublicData.upLimit)
                {
                    Vector3 pos = transform.localPosition;
                    transform.localPosition = new Vector3(pos.x,  PublicData.upLimit, pos.z);
                }
                if (transform.localPosition.y < PublicData.downLimit)
                {
                    Vector3 pos = transform.localPosition;
                    transform.localPosition = new Vector3(pos.x, PublicData.downLimit, pos.z);
                }
            }
            if (PublicData.isCombo)
            {
                if (comboCD > 0)
                {
                    comboCD -= Time.deltaTime;
                    // Both combo widgets fade linearly from 1 to 0 as the window runs out, then
                    // CancelCombo hides and resets them.
                    comboL.alpha = comboCD / comboTime;
                    comboS.alpha = comboCD / comboTime;
                }
                else
                {
                    CancelCombo();
                }
            }
            // Stored at the end of every active frame, so the next frame's drop test compares
            // consecutive frames.
            last_accz = Input.acceleration.y;
        }
	}

    /// <summary>
    /// Touch entry point. A flip needs the touch mode, no flip in progress, an elapsed cooldown,
    /// finished loading, no InfoP object and at least one touch.
    /// </summary>
    public void StartFlip()
    {
        if (!PublicData.isGameSus || PublicData.IsTutorial)
        {
            if (!isFlip)
            {
                if (FlipCd <= 0)
                {

                    if (TouchFinshingOn)
                    {

                        if (LoadMgr.Instance
                            && GameObject.Find("InfoP") == null &&
                            LoadMgr.Instance.LoadFinished && Input.touchCount > 0)
                        {
                            Flip();
                            FlipCd = 0.5f;
                        }
                    }
                }
            }
        }

    }


    /// <summary>
    /// 用于判断是否在一个场景中
    /// </summary>
    /// <returns></returns>
    IEnumerator CheckInOneSces()
    {
        // Waits 0.1 s, then flips only if Touched is still set.
        yield return new WaitForSeconds(0.1f);
        if (Touched)
        {
            Flip();
            FlipCd = 0.5f;
        }
    }

    /// <summary>
    /// While Touched is false, each call restarts one 0.6 s timer rather than stacking a second
    /// coroutine.
    /// </summary>
    public void StartCntTouchTime()
    {
        if (!Touched)
        {
            StopCoroutine("WiaittoEnableTouch");
            StartCoroutine("WiaittoEnableTouch");
        }
    }

    private IEnumerator WiaittoEnableTouch()
    {
        Touched = false;
        yield return new WaitForSeconds(0.6f);
        Touched = true;
        UnityEngine.Debug.LogError("True");
    }

    /// <summary>
    /// Puts the net 0.02 inside the right and bottom limits at local z 192.
    /// </summary>
    public void SetTuorialNetPos()
    {
        transform.localPosition = new Vector3(PublicData.rightLimit - 0.02f, PublicData.downLimit + 0.02f,192f);
    }

    /// <summary>
    /// Tutorial cast without a gold charge. It does nothing in tilt mode or while a flip is
    /// running. FroceOff only silences the splash sound; the shuibo effect still spawns.
    /// </summary>
    public void ToturialFlip(bool FroceOff = false)
    {
        Debug.LogError("1" + "eeee");
        if (!TouchFinshingOn)
        {
            return;
        }
        Debug.LogError("rrrrrrrr");
        if (isFlip)
        {
            return;
        }
        Debug.LogError("ffffffffff");
        // The collider is enabled before the drop so catches register during the flip.
        pai_co.collider.enabled = true;
        preFlipPos = gameObject.transform.localPosition;
        iTween.MoveBy(gameObject, iTween.Hash
        (
             "x", 0,
             "y", -0.27f,
             "z", 0,
             "time", 0.01f,
             "islocal", true
         ));
        isFlip = true;
        if (!FroceOff)
        {
            if (SoundManager.GetInstance().SoundOn)
            {

                if (waters == null)
                {
                    GameObject go = GameObject.Find("waterouts");
                    if (go)
                    {
                        waters = go.GetComponent<AudioSource>();
                    }
                }

                if (waters != null)
                {

                    waters.Play();
                }

            }
        }
        // FlipEnd runs after 0.5 s here, not 0.1 s, so the collider stays enabled longer in the
        // tutorial.
        Flip2(false);
        Invoke("FlipEnd", 0.5f);
    }


    public bool CanFlip()
    {
        return !isFlip;
    }

    /// <summary>
    /// Starts a paid cast. The cost is PublicData.multiplier × paiPrice, so a multiplier of 2 at
    /// price 10 costs 20. On failure only Touched changes and a message is shown.
    /// </summary>
    void Flip()
    {
        Touched = false; 
        if (_gR.SpendGold(PublicData.multiplier * PublicData.paiPrice))
        {
            // Saves the current position so FlipBack can undo the 0.27 downward move. Without it
            // the net would keep sinking on each cast.
            pai_co.collider.enabled = true;
            preFlipPos = gameObject.transform.localPosition;
            iTween.MoveBy(gameObject, iTween.Hash
            (
                 "x", 0,
                 "y", -0.27f, 
                 "z", 0,
                 "time", 0.01f,
                 "islocal", true
             ));
            isFlip = true;
            // A super cast plays two splash sources, an ordinary cast one, and only when sound is
            // on. Sources are found by object name the first time they are needed.
            if (PublicData.isSuper)
            {
                if (SoundManager.GetInstance().SoundOn)
                {
                    if (waters2 == null)
                    {
                        GameObject go = GameObject.Find("waterouts2");
                        if (go)
                        {
                            waters2 = go.GetComponent<AudioSource>();
                        }
                        
                    }

                    if (waters2 != null)
                    {
                        
                        waters2.Play();
                    }

                    if (waters22 == null)
                    {
                        GameObject go = GameObject.Find("waterouts22");
                        if (go)
                        {
                            waters22 = go.GetComponent<AudioSource>();
                        }

                    }

                    if (waters22 != null)
                    {

                        waters22.Play();
                    }      
                }
            }
            else
            {
                if (SoundManager.GetInstance().SoundOn)
                {

                    if (waters == null)
                    {
                        GameObject go = GameObject.Find("waterouts");
                        if (go)
                        {
                            waters = go.GetComponent<AudioSource>();
                        }
                    }

                    if (waters != null)
                    {
                        
                        waters.Play();
                    }
                    
                }
            }

            Flip2(false);
            // FlipEnd at 0.1 s runs before FlipBack at 0.5 s. That order lets it read
            // PublicData.isCatch before FlipBack clears it.
            Invoke("FlipEnd", 0.1f);
            // A super cast uses up the stored super charge: slider and counter go to zero and leiS
            // is hidden.
            if (PublicData.isSuper)
            {
                superSlider.sliderValue = 0;
                PublicData.superGoldCount = 0;
                leiS.SetActive(false);
            }
        }
        else
        {
            AndroidMM.OutMsg("金币不足，请先购买!"); 
        }       
    }

    /// <summary>
    /// Spawns the shuibo effect at wT unless forceOff. It tilts pai_m 30 degrees and scales it to
    /// (1.5, -1.5, 1.5) over 0.2 s, flipping it vertically, then schedules FlipBack.
    /// </summary>
    void Flip2(bool forceOff = false)
    {
        if (!forceOff)
        {

            Instantiate(Resources.Load("shuibo"), wT.position, Quaternion.identity);
        }
        iTween.RotateTo(pai_m, iTween.Hash
        (
             "x", 30,
             "y", 0,
             "z", 0,
             "time", 0.2f,
             "islocal", true
         ));
        iTween.ScaleTo(pai_m, iTween.Hash
        (
             "x", 1.5f,
             "y", -1.5f,
             "z", 1.5f,
             "time", 0.2f,
             "islocal", true
         ));
        Invoke("FlipBack", 0.5f);
    }

    /// <summary>
    /// Closes the catch window, and counts a combo only when something was caught and the net is
    /// not broken.
    /// </summary>
    void FlipEnd()
    {
        pai_co.collider.enabled = false;
        if (PublicData.isCatch && !PublicData.isBroken)
        {
            AddCombo();
        }
    }
    /// <summary>
    /// Ends every flip. It clears the catch flag, restores position, rotation and scale, and
    /// reopens flipping and touch.
    /// </summary>
    void FlipBack()
    {
        PublicData.isCatch = false;
        
        transform.localPosition = preFlipPos;
        pai_m.transform.localEulerAngles = new Vector3(0, 0, 0);
        isFlip = false;
        Touched = true;
        pai_m.transform.localScale = new Vector3(1f, 1f, 1f);
        // A broken net gets its normal texture back after one cast.
        if (PublicData.isBroken)
        {
            paiMa.mainTexture = texture1;
            PublicData.isBroken = false;
        }
        // Super mode lasts one cast and is cleared here before SuperNet2 can arm the next one.
        if (PublicData.isSuper)
        {
            paiList.SendMessage("ResetNet");
            PublicData.isSuper = false;
        }
        // A charge armed by SuperNet during this cast makes the following cast super, through
        // SuperNet2 setting PublicData.isSuper.
        if (isSuperNet)
        {
            SuperNet2();
            isSuperNet = false;
        }
        // A lift worth more than 99 gold, 100 or more, asks gameControl for SuperFish unless one
        // is already active. The tally then resets for the next lift.
        if (PublicData.goldPerLift > 99 && !PublicData.isSuperFish)
        {
            gameControl.SendMessage("SuperFish");
        }
        PublicData.goldPerLift = 0;
    }

    /// <summary>
    /// Each combo refills the window. The first sets it to 10 s and each further one shortens it by
    /// 20%: 10, 8, 6.4, 5.12 s.
    /// </summary>
    void AddCombo()
    {
        PublicData.comboCount++;
        
        if (PublicData.comboCount == 1)
        {
            comboL.alpha = 1;
            comboS.alpha = 1;
            comboUI.SendMessage("AddCombo");
            PublicData.isCombo = true;
            comboTime = 10;
            comboCD = comboTime;
            
        }
        else if (PublicData.comboCount > 1)
        {
            comboL.alpha = 1;
            comboS.alpha = 1;
            comboUI.SendMessage("AddCombo");
            PublicData.isCombo = true;
            comboTime *= 0.8f;
            comboCD = comboTime;
        }
    }

    /// <summary>
    /// Hides the combo display and resets the count and the window to 10 s.
    /// </summary>
    void CancelCombo()
    {
        comboL.alpha = 0;
        comboS.alpha = 0;
        PublicData.isCombo = false;
        PublicData.comboCount = 0;
        comboTime = 10;
    }

    /// <summary>
    /// Shows the broken texture. PublicData.isBroken itself is not set here, and FlipBack only
    /// restores the texture when that flag is set.
    /// </summary>
    void Broken()
    {
        paiMa.mainTexture = texture2;
        Debug.LogError("LLLLLLL");
    }

    /// <summary>
    /// Arms the super charge once and shows leiS. Repeat calls while armed do nothing.
    /// </summary>
    void SuperNet()
    {
        if (!isSuperNet)
        {
            isSuperNet = true;
            leiS.SetActive(true);
        }
    }

    /// <summary>
    /// Plays the PaiShow sound, taken from SoundData the first time. It sends SuperNet to paiList
    /// and marks the next cast as super.
    /// </summary>
    void SuperNet2()
    {
        if (paiShows == null)
        {
            paiShows = SoundData.Instance.PaiShow;
        }

        paiShows.Play();

        paiList.SendMessage("SuperNet");
        
        PublicData.isSuper = true;
    }

    /// <summary>
    /// Shows the award object hidden in waitForAssignAward and sends it Ini.
    /// </summary>
    void StartAward()
    {
        NGUITools.SetActive(award, true);
        award.SendMessage("Ini");
    }
}
