/*
 * Runs one fishing scene. Awake resets the static PublicData state, Start loads the school prefabs
 * for the chosen sceneTyp, and Update spawns fish on several separate countdowns while
 * PublicData.isGameSus is false. Regular spawns, special fish and the yuChao wave exclude each
 * other: while PublicData.isYuChao is set, only the wave schedule advances and every other
 * countdown stands still. Three consumable skills, stored through DataBinding, change fishRate,
 * PublicData.speedRate or PublicData.additionalRate for a fixed time, and RefreshJN keeps their
 * counters in step. The pause, info and achievement panels set or clear PublicData.isGameSus, so
 * Update halts while one of them is up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneControl : MonoBehaviour {

    /// <summary>
    /// Inspector-assigned prefabs. The f1G to f4G and f11G sets feed AddFish1, the f5 to f7 pairs
    /// and f10 feed AddFish2, f8G and f14G feed AddBigfish, the f9 pair feeds AddBadfish and the
    /// jinyu pair feeds AddJinyu. f12, f13 and f15 each have a single spawner.
    /// </summary>
    [SerializeField]
    GameObject f1G10;
    [SerializeField]
    GameObject f1G11;
    [SerializeField]
    GameObject f1G20;
    [SerializeField]
    GameObject f1G21;
    [SerializeField]
    GameObject f2G10;
    [SerializeField]
    GameObject f2G11;
    [SerializeField]
    GameObject f2G12;
    [SerializeField]
    GameObject f2G20;
    [SerializeField]
    GameObject f2G21;
    [SerializeField]
    GameObject f3G10;
    [SerializeField]
    GameObject f3G11;
    [SerializeField]
    GameObject f3G12;
    [SerializeField]
    GameObject f4G10;
    [SerializeField]
    GameObject f4G11;
    [SerializeField]
    GameObject f5_110;
    [SerializeField]
    GameObject f5_111;
    [SerializeField]
    GameObject f6_110;
    [SerializeField]
    GameObject f6_111;
    [SerializeField]
    GameObject f7_110;
    [SerializeField]
    GameObject f7_111;
    [SerializeField]
    GameObject f8G10;
    [SerializeField]
    GameObject f8G11;
    [SerializeField]
    GameObject f9_110;
    [SerializeField]
    GameObject f9_111;
    [SerializeField]
    GameObject f10;
    [SerializeField]
    GameObject f11G1;
    [SerializeField]
    GameObject f11G2;
    [SerializeField]
    GameObject f11G3;
    [SerializeField]
    GameObject f12;
    [SerializeField]
    GameObject f13;
    [SerializeField]
    GameObject f14G1;
    [SerializeField]
    GameObject f14G2;
    [SerializeField]
    GameObject f14G3;
    [SerializeField]
    GameObject jinyu_111;
    [SerializeField]
    GameObject jinyu_110;
    [SerializeField]
    GameObject f15;

    /// <summary>
    /// School prefabs loaded from Resources by LoadFish instead of the Inspector. f11SG1, f12SG1,
    /// fAllSG1 and fAllSG2 depend on sceneTyp and stay null when LoadFish does not load them for
    /// the current scene.
    /// </summary>
    Object f0SG1;
    Object f1SG1;
    Object f2SG1;
    Object f3SG1;
    Object f4SG1;
    Object f5SG1;
    Object f6SG1;
    Object f11SG1;
    Object f12SG1;
    Object fAllSG1;
    Object fAllSG2;


    /// <summary>
    /// Spawn anchors for school prefabs. AddSG uses the four corners, and the yuChao wave uses Top
    /// or Bottom for fAllSG1 and Left or Right for fAllSG2.
    /// </summary>
    [SerializeField]
    Transform startPoint_BL;
    [SerializeField]
    Transform startPoint_Bottom;
    [SerializeField]
    Transform startPoint_BR;
    [SerializeField]
    Transform startPoint_Left;
    [SerializeField]
    Transform startPoint_Right;
    [SerializeField]
    Transform startPoint_TL;
    [SerializeField]
    Transform startPoint_Top;
    [SerializeField]
    Transform startPoint_TR;
    [SerializeField]
    GameObject StatusLeft;
    [SerializeField]
    GameObject StatusRight;
    [SerializeField]
    GameObject GameCamera;
    [SerializeField]
    GameObject fishCamera;
    [SerializeField]
    public GameObject grayBack;

    /// <summary>
    /// Selects which school prefabs LoadFish loads and how many types AddFish1, AddFish2, AddSG and
    /// AddBigfish choose from. Values 1 to 4 are handled, and scene 4 also shortens the gap between
    /// big fish.
    /// </summary>
    public int sceneTyp = 1;

    [HideInInspector]
    public GameObject ResumeM;
    [SerializeField]
    GameObject backB;
    [SerializeField]
    GameObject infoB;
    [SerializeField]
    GameObject StoreUI;

    [SerializeField]
    GameObject wang;
    [SerializeField]
    Transform GoldPanT;
    [SerializeField]
    Transform LogoT;
    [SerializeField]
    GameObject Setting;
    [SerializeField]
    GameObject LunPanP;
    [SerializeField]
    GameObject SettingP;
    [SerializeField]
    GameObject expBar;

    [SerializeField]
    GameObject dizuoM;

    [SerializeField]
    netControl _nC;

    [SerializeField]
    GameObject SLoad;
    [SerializeField]
    UILabel SLoadL;
    [SerializeField]
    GameObject GoldRec;
    [SerializeField]
    GameObject comboUI;
    [SerializeField]
    GameObject missionB;
    [SerializeField]
    GameObject hintUI;
    [SerializeField]
    Transform pathT1;
    [SerializeField]
    Transform pathT2;

    [SerializeField]
    GameObject multiL;

    /// <summary>
    /// Counter label, icon and tween for each skill. RefreshJN writes the stored charges and
    /// colors, while the JN_ methods and Update write the countdown and drive the tween.
    /// </summary>
    [SerializeField]
    UISprite jn_slowS;
    [SerializeField]
    UILabel jn_slowL;
    [SerializeField]
    TweenScale jn_slowTw;

    [SerializeField]
    UISprite jn_morefishS;
    [SerializeField]
    UILabel jn_morefishL;
    [SerializeField]
    TweenScale jn_morefishTw;

    [SerializeField]
    UISprite jn_moregoldS;
    [SerializeField]
    UILabel jn_moregoldL;
    [SerializeField]
    TweenScale jn_moregoldTw;


    bool isReady;
    int readyCount;
    /// <summary>
    /// Time until the first regular spawn in Update. After each spawn Update sets it to 1.5 to 4.5.
    /// </summary>
    float addTime = 1f;
   

    
    /// <summary>
    /// Last type index chosen by each spawner. AddFish1, AddFish2 and AddBigfish add a random step
    /// so the type does not repeat, while AddBadfish and AddJinyu flip between 0 and 1.
    /// </summary>
    int addfish1Typ;
    int addfish2Typ;
    int bigfishTyp;
    int badfishTyp;
    /// <summary>
    /// Public spawn countdowns, so Inspector values replace these defaults. Update spawns when a
    /// countdown falls below 1, not 0, and then resets it. badfishCD runs at six times real time,
    /// the others at fishRate times (1 + PublicData.Jin_AddNumFactor), and bigfishCD at 0.3 of
    /// that.
    /// </summary>
    public float badfishCD = 25f;
    int badfishCount;
    public float bigfishCD = 16f;
    public float jinyuCD = 3f;
    public float fish12CD = 4f;
    public float fish13CD = 5f;

    int jinyuTyp;
    int jinyuCount;
    
    bool isShowAd;
    /// <summary>
    /// Set in Awake so other scripts can reach this scene's controller. The Awake of any later
    /// SceneControl replaces it.
    /// </summary>
    public static SceneControl Instance;

    [SerializeField]
    public GameObject achvBack;
    [SerializeField]
    public TweenScale achvBackTw;
	[SerializeField]
    public TweenAlpha achvAlphaTw;
    [SerializeField]
    public UIPanel achvPanel;
    [SerializeField]
    public Transform achvsT;
	[SerializeField]
    public GameObject achvM;	
	[SerializeField]
    public GameObject pauseBack;
	 /// <summary>
	 /// Set only after the ShowAchv delay and cleared in CloseAchvEnd, so CloseAchv does nothing
	 /// during the 0.3 s after OpenAchv.
	 /// </summary>
	 bool isAchvOpen;

    /// <summary>
    /// True while a skill runs. Update counts its time down, and RefreshJN leaves its label alone
    /// so the countdown text is not overwritten.
    /// </summary>
    bool isJNSlow;
    bool isJNMoreFish;
    bool isJNMoreGold;

    float adCD = 8f;
    /// <summary>
    /// Seconds left for each running skill, in real time. The JN_ methods set them to 30, 60 and 90
    /// when a skill is used.
    /// </summary>
    float jnSlowCD = 30f;
    float jnMoreFishCD = 60f;
    float jnMoreGoldCD = 60f;
    /// <summary>
    /// Multiplies the countdowns for regular, big, jinyu, fish12 and fish13 spawns. JN_MoreFish
    /// raises it to 1.5 so those run 50% faster, while badfishCD and the yuChao timers ignore it.
    /// </summary>
    float fishRate = 1f;

    /// <summary>
    /// yuChaoCD is the real time in seconds until the next wave: 300 before the first wave and 600
    /// after each one. addYuChaoTime is the gap to the next wave step, scaled by
    /// PublicData.speedRate. yuChaoPhase and yuChaoCount track the step inside a wave,
    /// totalYuChaoCount counts the steps taken, and yuChaoD1 and yuChaoD2 each fix one side, 0 or
    /// 1, for the whole wave.
    /// </summary>
    float yuChaoCD = 300f;
    float addYuChaoTime = 3f;
    int yuChaoPhase = 1;
    int yuChaoCount = 1;
    int yuChaoD1;
    int yuChaoD2;
    int totalYuChaoCount = 1;
    [SerializeField]
    public GameObject yuChaoL;

    [SerializeField]
    AudioSource renyuShows;
    [SerializeField]
    Material gcHead;
    [SerializeField]
    UILabel userNameL;
    Texture2D headTexture;
    [SerializeField]
    UILabel paiPriceL;

    /// <summary>
    /// IniData runs in Awake so PublicData is reset before any Start in the scene reads it.
    /// Localize adjusts the screen limits in the same pass.
    /// </summary>
    void Awake () {
        Instance = this;

        IniData();
        Localize();

    }
	// Use this for initialization
	void Start () 
	{
        // LoadFish must run before the first Update, because AddSG and the yuChao wave instantiate
        // the prefabs it loads.
        LoadFish();
        Application.targetFrameRate = 60;

        Screen.sleepTimeout = 10000;
        // StartGame below calls Start2, which moves wang to z 192 in the same frame, so this far
        // position lasts only until then.
        wang.transform.localPosition = new Vector3(0f, 7f, 20000f);
        StartGame();

        // No skill is active yet, so all three counters are drawn from their stored charges.
        RefreshJN();

        multiL.SendMessage("SetMulti", SendMessageOptions.DontRequireReceiver);

        // Shows PublicData.multiplier * paiPrice * Sence_NetGoldCostAddtive. SetMulti recomputes
        // the same product each time the multiplier changes.
        paiPriceL.text = (PublicData.multiplier * PublicData.paiPrice * PublicData.Sence_NetGoldCostAddtive).ToString();
    }

    /// <summary>
    /// Clears the flags, counters and rates kept in static PublicData fields. Statics survive scene
    /// loads and would otherwise carry the previous session into this one. additionalRate goes back
    /// to 0, the same value Update restores when the more-gold skill ends.
    /// </summary>
    void IniData()
    {
		PublicData.isGameSus=false;
        PublicData.isStart = false;
        PublicData.isIni = false;
        PublicData.isMissionON = false;
        PublicData.isMissionPresent = false;

        PublicData.isDouble = false;
        PublicData.isDun = false;
        PublicData.isEnhance = false;
        PublicData.isSpeed = false;
        PublicData.isBroken = false;
        PublicData.isMove = false;
        PublicData.comboCount = 0;
        PublicData.isCombo = false;

        PublicData.isCatch = false;
        
        PublicData.fish1Count=0;
        PublicData.fish2Count = 0;
        PublicData.fish3Count = 0;
        PublicData.fish4Count = 0;
        PublicData.fish5Count = 0;
        PublicData.fish6Count = 0;
        PublicData.fish7Count = 0;
        PublicData.fish8Count = 0;
        PublicData.fish9Count = 0;
        PublicData.fish10Count = 0;
        PublicData.fish11Count = 0;
        PublicData.fish12Count = 0;
        PublicData.fish13Count = 0;
        PublicData.fish14Count = 0;
        PublicData.fish15Count = 0;
        PublicData.jinyuCount = 0;

        PublicData.nextAchv0 = 0;
        PublicData.nextAchv1 = 0;
        PublicData.nextAchv2 = 0;
        PublicData.nextAchv3 = 0;
        PublicData.nextAchv4 = 0;
        PublicData.nextAchv5 = 0;
        PublicData.nextAchv6 = 0;
        PublicData.nextAchv7 = 0;
        PublicData.nextAchv8 = 0;
        PublicData.nextAchv9 = 0;
        PublicData.nextAchv10 = 0;
        PublicData.nextAchv11 = 0;
        PublicData.nextAchv12 = 0;
        PublicData.nextAchv13 = 0;
        PublicData.nextAchv14 = 0;
        PublicData.nextAchv15 = 0;

        PublicData.goldCount = 0;
        PublicData.wang1Count = 0;
        PublicData.wang2Count = 0;
        PublicData.wang3Count = 0;
        PublicData.wang4Count = 0;
        PublicData.wang5Count = 0;
        PublicData.wang6Count = 0;
        PublicData.wang7Count = 0;
        PublicData.fish12Num = 0;
        PublicData.fish13Num = 0;
        PublicData.badfishNum = 0;
        PublicData.jinyuNum=0;
        PublicData.superGoldCount = 0;
        PublicData.additionalRate = 0f;

        PublicData.speedRate = 1f;

        PublicData.isSuper = false;
        PublicData.goldPerLift = 0;
        PublicData.isSuperFish = false;


        PublicData.isYuChao = false;
    }

    void DisableUI()
    {
        NGUITools.SetActive(achvBack, false);
    }
    /// <summary>
    /// Loads the school prefabs by Resources path. The seven fishNSG1 groups load in every scene.
    /// The fAll pair is chosen per scene, with scene 4 reusing the scene 3 pair. f11SG1 joins from
    /// scene 2 and f12SG1 from scene 3, and any other sceneTyp leaves those four unloaded.
    /// </summary>
    void LoadFish()
    {
        f0SG1 = Resources.Load("FishSG/fish0SG1");
        f1SG1 = Resources.Load("FishSG/fish1SG1");
        f2SG1 = Resources.Load("FishSG/fish2SG1");
        f3SG1 = Resources.Load("FishSG/fish3SG1");
        f4SG1 = Resources.Load("FishSG/fish4SG1");
        f5SG1 = Resources.Load("FishSG/fish5SG1");
        f6SG1 = Resources.Load("FishSG/fish6SG1");

        switch(sceneTyp)
        {
            case 1:
                fAllSG1 = Resources.Load("FishSG/fishAllSG1_scene1");
                fAllSG2 = Resources.Load("FishSG/fishAllSG2_scene1");
                break;
            case 2:
                fAllSG1 = Resources.Load("FishSG/fishAllSG1_scene2");
                fAllSG2 = Resources.Load("FishSG/fishAllSG2_scene2");

                f11SG1 = Resources.Load("FishSG/fish11SG1");
                break;
            case 3:
                fAllSG1 = Resources.Load("FishSG/fishAllSG1_scene3");
                fAllSG2 = Resources.Load("FishSG/fishAllSG2_scene3");

                f11SG1 = Resources.Load("FishSG/fish11SG1");
                f12SG1 = Resources.Load("FishSG/fish12SG1");
                break;
            case 4:
                fAllSG1 = Resources.Load("FishSG/fishAllSG1_scene3");
                fAllSG2 = Resources.Load("FishSG/fishAllSG2_scene3");

                f11SG1 = Resources.Load("FishSG/fish11SG1");
                f12SG1 = Resources.Load("FishSG/fish12SG1");
                break;
        }

    }

    /// <summary>
    /// Rewrites each idle skill's counter as "x" plus its stored charge count. With no charges,
    /// label and icon both turn gray (0.55). With at least one charge, the label turns green and
    /// the icon white. Active skills are skipped because Update writes their countdown into the
    /// same label.
    /// </summary>
    public void RefreshJN()
    {
        if(!isJNSlow)
        {
            int n = DataBinding.GetInt("jn_slow");
            jn_slowL.text = "x" + n;
            if (n < 1)
            {
                jn_slowL.color = new Color(0.55f, 0.55f, 0.55f, 1f);
                jn_slowS.color = new Color(0.55f, 0.55f, 0.55f, 1f);
            }
            else
            {
                jn_slowL.color = new Color(0.45f, 1f, 0.45f, 1f);
                jn_slowS.color = new Color(1f, 1f, 1f, 1f);
            }
        }

        if (!isJNMoreFish)
        {
            int n = DataBinding.GetInt("jn_morefish");
            jn_morefishL.text = "x" + n;
            if (n < 1)
            {
                jn_morefishL.color = new Color(0.55f, 0.55f, 0.55f, 1f);
                jn_morefishS.color = new Color(0.55f, 0.55f, 0.55f, 1f);
            }
            else
            {
                jn_morefishL.color = new Color(0.45f, 1f, 0.45f, 1f);
                jn_morefishS.color = new Color(1f, 1f, 1f, 1f);
            }
        }

        if (!isJNMoreGold)
        {
            int n = DataBinding.GetInt("jn_moregold");
            jn_moregoldL.text = "x" + n;
            if (n < 1)
            {
                jn_moregoldL.color = new Color(0.55f, 0.55f, 0.55f, 1f);
                jn_moregoldS.color = new Color(0.55f, 0.55f, 0.55f, 1f);
            }
            else
            {
                jn_moregoldL.color = new Color(0.45f, 1f, 0.45f, 1f);
                jn_moregoldS.color = new Color(1f, 1f, 1f, 1f);
            }
        }
    }

    /// <summary>
    /// Uses one stored slow charge: PublicData.speedRate becomes half of PublicData.Jin_SlowFactor
    /// for 30 s, the icon tween starts and the countdown is written. With no charge it opens the
    /// gift UI instead. While the skill is active a repeat call does nothing, so a charge cannot be
    /// spent twice. Update restores speedRate to Jin_SlowFactor when the time runs out.
    /// </summary>
    void JN_Slow()
    {
        if(!isJNSlow)
        {
            int n = DataBinding.GetInt("jn_slow");
            if (n > 0)
            {
                PublicData.speedRate = 0.5f * PublicData.Jin_SlowFactor;
                jnSlowCD = 30f;
                isJNSlow = true;
                jn_slowTw.enabled = true;
                jn_slowL.text = (int)jnSlowCD + "s";
                jn_slowL.color = new Color(1f, 1f, 1f, 1f);
                // The charge is decremented and stored only on the success branch, so a failed use
                // costs nothing.
                n--;
                DataBinding.SetInt("jn_slow",n);
            }
            else
            {
                NetToolsMgr.Instance.ShowNetToolsGiftUi();
            }
        }
    }

    /// <summary>
    /// Same pattern as JN_Slow for the more-fish charge. fishRate becomes 1.5 for 60 s, which
    /// speeds up every countdown Update scales by fishRate.
    /// </summary>
    void JN_MoreFish()
    {
        if (!isJNMoreFish)
        {
            int n = DataBinding.GetInt("jn_morefish");
            if (n > 0)
            {
                fishRate = 1.5f;
                jnMoreFishCD = 60f;
                isJNMoreFish = true;
                jn_morefishTw.enabled = true;
                jn_morefishL.text = (int)jnMoreFishCD + "s";
                jn_morefishL.color = new Color(1f, 1f, 1f, 1f);
                n--;
                DataBinding.SetInt("jn_morefish", n);
            }
            else
            {
                NetToolsMgr.Instance.ShowNetToolsGiftUi();
            }
        }
    }

    /// <summary>
    /// Same pattern for the more-gold charge. PublicData.additionalRate becomes 0.5 for 90 s, and
    /// Update resets it to 0 afterwards.
    /// </summary>
    void JN_MoreGold()
    {
        if (!isJNMoreGold)
        {
            int n = DataBinding.GetInt("jn_moregold");
            if (n > 0)
            {
                PublicData.additionalRate = 0.5f;
                jnMoreGoldCD = 90f;
                isJNMoreGold = true;
                jn_moregoldTw.enabled = true;
                jn_moregoldL.text = (int)jnMoreGoldCD + "s";
                jn_moregoldL.color = new Color(1f, 1f, 1f, 1f);
                n--;
                DataBinding.SetInt("jn_moregold", n);
            }
            else
            {
                NetToolsMgr.Instance.ShowNetToolsGiftUi();
            }
        }
    }

    /// <summary>
    /// Deletes every object tagged "en" or "jp", then adjusts for the screen's aspect ratio. Both
    /// factors grow with Screen.width / Screen.height. On 1920x1080 the scale factor
    /// 2300*W/(1536*H) is about 2.66 and the limit factor 2048*W/(1536*H) about 2.37.
    /// </summary>
    void Localize()
    {
        GameObject[] enObjects = GameObject.FindGameObjectsWithTag("en");
        foreach (GameObject enObject in enObjects)
        {
            Destroy(enObject);
        }
        GameObject[] jpObjects = GameObject.FindGameObjectsWithTag("jp");
        foreach (GameObject jpObject in jpObjects)
        {
            Destroy(jpObject);
        }

        
        GameObject[] scaleObjects = GameObject.FindGameObjectsWithTag("scale");
        foreach (GameObject scaleObject in scaleObjects)
        {
            scaleObject.transform.localScale = new Vector3(2300f*Screen.width/(1536f*Screen.height),2300f*Screen.width/(1536f*Screen.height),1f);
        }

        // The stored limits are scaled in place, not from a fixed base, so the result depends on
        // what PublicData held when Awake ran.
        PublicData.leftLimit *= (2048f*Screen.width)/(1536f*Screen.height);
        PublicData.rightLimit *= (2048f*Screen.width)/(1536f*Screen.height);

        // These two limits stretch around 100 instead of 0. With factor 2.37, fleftLimit 40
        // becomes 100 - 60 * 2.37 = -42.2 and frightLimit 160 becomes 100 + 60 * 2.37 = 242.2.
        PublicData.fleftLimit = 100f - (100f - PublicData.fleftLimit) * (2048f*Screen.width) / (1536f*Screen.height);
        PublicData.frightLimit = 100f + (PublicData.frightLimit - 100f) * (2048f*Screen.width) / (1536f*Screen.height);

        
    }
    void IniMusicB()
    {
    }

    void ShowAd()
    {
    }

    void ShowAd2()
    {
    }
	// Update is called once per frame
	void Update () {

        // Everything below freezes while PublicData.isGameSus is set, including the skill timers,
        // so a pause does not use up an active skill.
        if (!PublicData.isGameSus)
        {
            //JN processing
            if (isJNSlow)
            {
                // Skill time uses unscaled Time.deltaTime, so the slow skill does not stretch its
                // own duration. The label shows (int)(CD + 1): with 29.3 s left it shows 30s, and
                // with 0.4 s left it shows 1s.
                jnSlowCD -= Time.deltaTime;
                jn_slowL.text = (int)(jnSlowCD + 1f) + "s";
                if (jnSlowCD < 0f)
                {
                    PublicData.speedRate = 1f * PublicData.Jin_SlowFactor;
                    isJNSlow = false;
                    // Reset returns the icon tween to its start before it is disabled. RefreshJN
                    // then writes the charge count back into the label.
                    jn_slowTw.Reset();
                    jn_slowTw.enabled = false;
                    RefreshJN();
                }
            }
            if (isJNMoreFish)
            {
                jnMoreFishCD -= Time.deltaTime;
                jn_morefishL.text = (int)(jnMoreFishCD + 1f) + "s";
                if (jnMoreFishCD < 0f)
                {
                    fishRate = 1f;
                    isJNMoreFish = false;
                    jn_morefishTw.Reset();
                    jn_morefishTw.enabled = false;
                    RefreshJN();
                }
            }
            if (isJNMoreGold)
            {
                jnMoreGoldCD -= Time.deltaTime;
                jn_moregoldL.text = (int)(jnMoreGoldCD + 1f) + "s";
                if (jnMoreGoldCD < 0f)
                {
                    PublicData.additionalRate = 0f;
                    isJNMoreGold = false;
                    jn_moregoldTw.Reset();
                    jn_moregoldTw.enabled = false;
                    RefreshJN();
                }
            }

            // While a yuChao wave runs only this branch executes. The regular, big, bad, jinyu,
            // fish12 and fish13 countdowns all stand still until the wave ends.
            if (PublicData.isYuChao)
            {
                // Wave steps are scaled by PublicData.speedRate, so the slow skill spaces them
                // further apart.
                addYuChaoTime -= Time.deltaTime*PublicData.speedRate;
                if (addYuChaoTime < 0f)
                {
                    // totalYuChaoCount starts at 0 when a wave begins and rises once per step. A
                    // wave therefore spawns on steps 0 to 9 and ends on the eleventh step, which
                    // spawns nothing.
                    if(totalYuChaoCount<10)
                    {
                        switch (yuChaoPhase)
                        {
                            // Phase 1 sends fAllSG1 twice, 8 s apart, from Top when yuChaoD1 is 0
                            // and otherwise from Bottom. yuChaoCount goes from 0 to 1, then from 1
                            // to 2; the second step passes the > 1 test, moves to phase 2 and
                            // resets the count.
                            case 1:
                                if(yuChaoD1==0)
                                {
                                    Instantiate(fAllSG1, startPoint_Top.position, startPoint_Top.rotation);
                                }
                                else
                                {
                                    Instantiate(fAllSG1, startPoint_Bottom.position, startPoint_Bottom.rotation);
                                }

                                yuChaoCount++;
                                if (yuChaoCount > 1)
                                {
                                    yuChaoPhase++;
                                    yuChaoCount = 0;
                                }
                                addYuChaoTime = 8f;
                                break;
                            // Phase 2 does the same with fAllSG2, from Left when yuChaoD2 is 0 and
                            // otherwise from Right, then moves to phase 3.
                            case 2:

                                if(yuChaoD2==0)
                                {
                                    Instantiate(fAllSG2, startPoint_Left.position, startPoint_Left.rotation);
                                }
                                else
                                {
                                    Instantiate(fAllSG2, startPoint_Right.position, startPoint_Right.rotation);
                                }

                                yuChaoCount++;
                                if (yuChaoCount > 1)
                                {
                                    yuChaoPhase++;
                                    yuChaoCount = 0;
                                }
                                addYuChaoTime = 8f;
                                break;
                            // Phase 3 sends six corner schools 2 s apart, at corners yuChaoCount %
                            // 4, which gives 0, 1, 2, 3, 0, 1. After the sixth, the count 6 passes
                            // > 5 and the wave returns to phase 1 after 6 s.
                            case 3:
                                AddSG(yuChaoCount % 4);
                                yuChaoCount++;
                                if (yuChaoCount > 5)
                                {
                                    yuChaoPhase = 1;
                                    yuChaoCount = 0;
                                    addYuChaoTime = 6f;
                                }
                                else
                                {
                                    addYuChaoTime = 2f;
                                }
                                break;
                        }
                        // Each wave step also adds one regular group through AddFish1, on top of
                        // the phase's school.
                        AddFish1();
                    }
                    else
                    {
                        // The next wave waits 600 s, twice the initial 300 s.
                        PublicData.isYuChao = false;
                        yuChaoCD = 600f;
                    }
                    totalYuChaoCount++;
                }
            }
            else
            {
                // Counts in real seconds, unaffected by speedRate or fishRate.
                yuChaoCD -= Time.deltaTime;
                if (yuChaoCD < 0f)
                {
                    PublicData.isYuChao = true;
                    addYuChaoTime = 5f;
                    yuChaoCount = 0;
                    totalYuChaoCount = 0;
                    // Random.Range with int bounds excludes the upper bound, so the wave starts in
                    // phase 1, 2 or 3.
                    yuChaoPhase = UnityEngine.Random.Range(1, 4);

                    yuChaoD1 = UnityEngine.Random.Range(0, 2);
                    // Range(3, 5) - 3 is 0 or 1, the same spread as yuChaoD1.
                    yuChaoD2 = UnityEngine.Random.Range(3, 5)-3;

                    NGUITools.SetActive(yuChaoL, true);
                    // The label shows for 5 s, matching the first addYuChaoTime, so at speedRate 1
                    // it hides as the first step spawns.
                    Invoke("DisableYuChaoL", 5f);
                }

                //Add badfish
                if (badfishCD > 0f)
                {
                    // The other countdowns still run in the frame a wave starts and freeze from
                    // the next frame. At six times real time, the default badfishCD of 25 reaches
                    // the spawn threshold of 1 after 4 s, and the reset value 6 reaches it after
                    // about 0.83 s.
                    badfishCD -= Time.deltaTime * 6f;
                }
                //Add jinyu
                if (jinyuCD > 0f)
                {
                    // With fishRate 1 and Jin_AddNumFactor 0, jinyuCD drops one unit per second.
                    // With the more-fish skill it drops 1.5.
                    jinyuCD -= fishRate * Time.deltaTime * (1f + PublicData.Jin_AddNumFactor) ;
                }
                if (bigfishCD > 0f)
                {
                    // The 0.3 factor keeps big fish rare. From the default 16, reaching 1 takes 15
                    // / 0.3 = 50 s at the base rate.
                    bigfishCD -= fishRate * Time.deltaTime * (1f + PublicData.Jin_AddNumFactor) * 0.3f;
                }
                // fish12CD and fish13CD count down only from scene 3 on. With their defaults of 4
                // and 5 they never fall below 1 in scenes 1 and 2, so those spawns never fire
                // there.
                if (sceneTyp>2)
                {
                    if (fish12CD > 0f)
                    {
                        fish12CD -= fishRate * Time.deltaTime * (1f + PublicData.Jin_AddNumFactor) ;
                    }
                    if (fish13CD > 0f)
                    {
                        fish13CD -= fishRate * Time.deltaTime * (1f + PublicData.Jin_AddNumFactor) ;
                    }
                }
               
                //If no disturbance then add some special fish
                if (badfishCD < 1f && PublicData.badfishNum < 10)
                {
                    // Each special spawn is capped by a PublicData counter that this class only
                    // raises. IniData sets all four counters to 0, and StartGame resets the bad
                    // fish and jinyu counters again.
                    AddBadfish();
                    PublicData.badfishNum++;
                    badfishCD = 6f;
                }
                if (jinyuCD < 1f && PublicData.jinyuNum < 5)
                {
                    AddJinyu();
                    PublicData.jinyuNum++;
                    jinyuCD = 5f;
                }
                if (fish12CD < 1f && PublicData.fish12Num < 5)
                {
                    AddFish12();
                    PublicData.fish12Num++;
                    fish12CD = 6f;
                }
                if (fish13CD < 1f && PublicData.fish13Num < 5)
                {
                    AddFish13();
                    PublicData.fish13Num++;
                    fish13CD = 6f;
                }
                
                // addTime counts down at the same scaled rate as jinyuCD. The spawn happens in the
                // first frame that finds it at 0 or below.
                if (addTime > 0f)
                {
                    addTime -= fishRate * Time.deltaTime * (1f + PublicData.Jin_AddNumFactor) ;
                }
                else
                {
                    // Range(2, 5) yields 2, 3 or 4, so AddFish2 runs on about one regular spawn in
                    // three, while AddFish1 runs on every one.
                    if (UnityEngine.Random.Range(2, 5) == 2)
                    {
                        AddFish2();
                    }
                    
                    AddFish1();
                    // Big fish are checked only here, so once bigfishCD is under 1 the spawn waits
                    // for the next regular spawn. The new gap is 9 to 11 in scene 4 and 20 to 25
                    // elsewhere, before the 0.3 scaling above.
                    if (bigfishCD < 1f)
                    {
                        PublicData.ReportScore();
                        AddBigfish();
                        if (sceneTyp == 4)
                        {
                            bigfishCD = UnityEngine.Random.Range(9, 12);
                        }
                        else
                        {
                            bigfishCD = UnityEngine.Random.Range(20, 26);
                        }
                    }
                    // Range(1, 5) gives 1 to 4, so the next regular gap is 1.5 to 4.5 units.
                    addTime = UnityEngine.Random.Range(1, 5) + 0.5f;
                }
            }
        

        }
    }

    void DisableYuChaoL()
    {
        NGUITools.SetActive(yuChaoL, false);
    }
    
    /// <summary>
    /// Spawns one random school at the given corner anchor. groupTyp 0 to 6 maps to f0SG1 to f6SG1,
    /// 7 to f11SG1 and 8 to f12SG1, the same for every corner.
    /// </summary>
    void AddSG(int corner)
    {
        int groupTyp = 0;
        // The groupTyp range must match what LoadFish loaded for the scene. Scene 1 stops at 6
        // because f11SG1 and f12SG1 are not loaded there, and scene 2 stops at 7 because f12SG1 is
        // not loaded. Any other sceneTyp leaves groupTyp at 0.
        switch(sceneTyp)
        {
            case 1:
                groupTyp = UnityEngine.Random.Range(0, 7);
                break;
            case 2:
                groupTyp = UnityEngine.Random.Range(0, 8);
                break;
            case 3:
                groupTyp = UnityEngine.Random.Range(0, 9);
                break;
            case 4:
                groupTyp = UnityEngine.Random.Range(0, 9);
                break;
        }

        // corner: 0 TL, 1 TR, 2 BR, 3 BL. The tide only passes 0 to 3.
        switch(corner)
        {
            case 0:
                switch(groupTyp)
                {
                    case 0:
                        Instantiate(f0SG1, startPoint_TL.position, startPoint_TL.rotation);
                        break;
                    case 1:
                        Instantiate(f1SG1, startPoint_TL.position, startPoint_TL.rotation);
                        break;
                    case 2:
                        Instantiate(f2SG1, startPoint_TL.position, startPoint_TL.rotation);
                        break;
                    case 3:
                        Instantiate(f3SG1, startPoint_TL.position, startPoint_TL.rotation);
                        break;
                    case 4:
                        Instantiate(f4SG1, startPoint_TL.position, startPoint_TL.rotation);
                        break;
                    case 5:
                        Instantiate(f5SG1, startPoint_TL.position, startPoint_TL.rotation);
                        break;
                    case 6:
                        Instantiate(f6SG1, startPoint_TL.position, startPoint_TL.rotation);
                        break;
                    case 7:
                        Instantiate(f11SG1, startPoint_TL.position, startPoint_TL.rotation);
                        break;
                    case 8:
                        Instantiate(f12SG1, startPoint_TL.position, startPoint_TL.rotation);
                        break;
                }
                break;
            case 1:
                switch(groupTyp)
                {
                    case 0:
                        Instantiate(f0SG1, startPoint_TR.position, startPoint_TR.rotation);
                        break;
                    case 1:
                        Instantiate(f1SG1, startPoint_TR.position, startPoint_TR.rotation);
                        break;
                    case 2:
                        Instantiate(f2SG1, startPoint_TR.position, startPoint_TR.rotation);
                        break;
                    case 3:
                        Instantiate(f3SG1, startPoint_TR.position, startPoint_TR.rotation);
                        break;
                    case 4:
                        Instantiate(f4SG1, startPoint_TR.position, startPoint_TR.rotation);
                        break;
                    case 5:
                        Instantiate(f5SG1, startPoint_TR.position, startPoint_TR.rotation);
                        break;
                    case 6:
                        Instantiate(f6SG1, startPoint_TR.position, startPoint_TR.rotation);
                        break;
                    case 7:
                        Instantiate(f11SG1, startPoint_TR.position, startPoint_TR.rotation);
                        break;
                    case 8:
                        Instantiate(f12SG1, startPoint_TR.position, startPoint_TR.rotation);
                        break;
                }
                break;
            case 2:
                switch (groupTyp)
                {
                    case 0:
                        Instantiate(f0SG1, startPoint_BR.position, startPoint_BR.rotation);
                        break;
                    case 1:
                        Instantiate(f1SG1, startPoint_BR.position, startPoint_BR.rotation);
                        break;
                    case 2:
                        Instantiate(f2SG1, startPoint_BR.position, startPoint_BR.rotation);
                        break;
                    case 3:
                        Instantiate(f3SG1, startPoint_BR.position, startPoint_BR.rotation);
                        break;
                    case 4:
                        Instantiate(f4SG1, startPoint_BR.position, startPoint_BR.rotation);
                        break;
                    case 5:
                        Instantiate(f5SG1, startPoint_BR.position, startPoint_BR.rotation);
                        break;
                    case 6:
                        Instantiate(f6SG1, startPoint_BR.position, startPoint_BR.rotation);
                        break;
                    case 7:
                        Instantiate(f11SG1, startPoint_BR.position, startPoint_BR.rotation);
                        break;
                    case 8:
                        Instantiate(f12SG1, startPoint_BR.position, startPoint_BR.rotation);
                        break;
                }
                break;
            case 3:
                switch (groupTyp)
                {
                    case 0:
                        Instantiate(f0SG1, startPoint_BL.position, startPoint_BL.rotation);
                        break;
                    case 1:
                        Instantiate(f1SG1, startPoint_BL.position, startPoint_BL.rotation);
                        break;
                    case 2:
                        Instantiate(f2SG1, startPoint_BL.position, startPoint_BL.rotation);
                        break;
                    case 3:
                        Instantiate(f3SG1, startPoint_BL.position, startPoint_BL.rotation);
                        break;
                    case 4:
                        Instantiate(f4SG1, startPoint_BL.position, startPoint_BL.rotation);
                        break;
                    case 5:
                        Instantiate(f5SG1, startPoint_BL.position, startPoint_BL.rotation);
                        break;
                    case 6:
                        Instantiate(f6SG1, startPoint_BL.position, startPoint_BL.rotation);
                        break;
                    case 7:
                        Instantiate(f11SG1, startPoint_BL.position, startPoint_BL.rotation);
                        break;
                    case 8:
                        Instantiate(f12SG1, startPoint_BL.position, startPoint_BL.rotation);
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Spawns one regular group at the origin with identity rotation, so placement and motion come
    /// from the prefab itself. Types 0 and 4 share the f2G pool, and types 1, 5 and 6 share the f1G
    /// pool. The no-repeat step only keeps the type from repeating: picks 5 then 6 both draw from
    /// f1G.
    /// </summary>
    void AddFish1()
    {
        int typeCount = 7;
        if(sceneTyp>1)
        {
            typeCount = 8;
        }
        // Adding a step of 1 to typeCount-1 and wrapping modulo typeCount always picks a type
        // different from the previous one. With typeCount 7 and previous type 6, step 3 gives 9 % 7 = 2.
        addfish1Typ = addfish1Typ + UnityEngine.Random.Range(1, typeCount);
        addfish1Typ = addfish1Typ % typeCount;
        switch (addfish1Typ)
        {
            case 0:
                switch (UnityEngine.Random.Range(0, 5))
                {
                    case 0:
                        Instantiate(f2G10, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 1:
                        Instantiate(f2G11, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 2:
                        Instantiate(f2G12, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 3:
                        Instantiate(f2G20, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 4:
                        Instantiate(f2G21, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;

                }
                break;
            case 1:
                switch (UnityEngine.Random.Range(0, 4))
                {
                    case 0:
                        Instantiate(f1G10, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 1:
                        Instantiate(f1G11, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 2:
                        Instantiate(f1G20, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 3:
                        Instantiate(f1G21, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                }
                break;
            case 2:
                switch (UnityEngine.Random.Range(0, 3))
                {
                    case 0:
                        Instantiate(f3G10, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 1:
                        Instantiate(f3G11, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 2:
                        Instantiate(f3G12, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                }
                break;
            case 3:
                switch (UnityEngine.Random.Range(0, 2))
                {
                    case 0:
                        Instantiate(f4G10, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 1:
                        Instantiate(f4G11, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                }
                break;
            case 4:
                switch (UnityEngine.Random.Range(0, 5))
                {
                    case 0:
                        Instantiate(f2G10, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 1:
                        Instantiate(f2G11, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 2:
                        Instantiate(f2G12, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 3:
                        Instantiate(f2G20, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 4:
                        Instantiate(f2G21, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;

                }
                break;
            case 5:
                switch (UnityEngine.Random.Range(0, 4))
                {
                    case 0:
                        Instantiate(f1G10, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 1:
                        Instantiate(f1G11, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 2:
                        Instantiate(f1G20, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 3:
                        Instantiate(f1G21, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                }
                break;
            case 6:
                switch (UnityEngine.Random.Range(0, 4))
                {
                    case 0:
                        Instantiate(f1G10, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 1:
                        Instantiate(f1G11, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 2:
                        Instantiate(f1G20, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 3:
                        Instantiate(f1G21, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                }
                break;
            // Type 7 exists only when typeCount is 8, that is from scene 2 on. f11G1 to f11G3 are
            // therefore unused in scene 1.
            case 7:
                switch(UnityEngine.Random.Range(0,3))
                {
                    case 0:
                        Instantiate(f11G1, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 1:
                        Instantiate(f11G2, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 2:
                        Instantiate(f11G3, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                }

                break;
        }
    }

    /// <summary>
    /// Uses the same no-repeat step as AddFish1 over 3 or 4 types. With 3 types the step is 1 or 2,
    /// so from type 0 the next type is 1 or 2 with equal chance. The f5, f6 and f7 types each pick
    /// one of their two prefabs at random.
    /// </summary>
    void AddFish2()
    {
        int typeCount = 3;
        if(sceneTyp>1)
        {
            typeCount = 4;
        }
        addfish2Typ = addfish2Typ + UnityEngine.Random.Range(1, typeCount);
        addfish2Typ = addfish2Typ % typeCount;
        switch (addfish2Typ)
        {
            case 0:
                switch (UnityEngine.Random.Range(0, 2))
                {
                    case 0:
                        Instantiate(f5_110, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 1:
                        Instantiate(f5_111, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                }
                break;
            case 1:
                switch (UnityEngine.Random.Range(0, 2))
                {
                    case 0:
                        Instantiate(f6_110, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 1:
                        Instantiate(f6_111, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                }
                break;
            case 2:
                switch (UnityEngine.Random.Range(0, 2))
                {
                    case 0:
                        Instantiate(f7_110, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                    case 1:
                        Instantiate(f7_111, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        break;
                }
                break;
            // Only reachable when typeCount is 4 (scene 2 and up), so f10 never spawns in scene 1.
            case 3:
                Instantiate(f10, new Vector3(0f, 0f, 0f), Quaternion.identity);
                break;
        }
        

    }

    void AddBigfish()
    {
        // With typeCount 2, Range(1,2) is always 1, so scenes 1 to 3 strictly alternate f8G10 and
        // f8G11.
        // Only scene 4 adds the three f14 groups and picks among five.
        int typeCount = 2;
        if(sceneTyp>3)
        {
            typeCount = 5;
        }
        bigfishTyp = bigfishTyp + UnityEngine.Random.Range(1, typeCount);
        bigfishTyp = bigfishTyp % typeCount;
        switch (bigfishTyp)
        {
            case 0:
                Instantiate(f8G10, new Vector3(0f, 0f, 0f), Quaternion.identity);
                break;
            case 1:
                Instantiate(f8G11, new Vector3(0f, 0f, 0f), Quaternion.identity);
                break;
            case 2:
                Instantiate(f14G1, new Vector3(0f, 0f, 0f), Quaternion.identity);
                break;
            case 3:
                Instantiate(f14G2, new Vector3(0f, 0f, 0f), Quaternion.identity);
                break;
            case 4:
                Instantiate(f14G3, new Vector3(0f, 0f, 0f), Quaternion.identity);
                break;
        }
    }
    /// <summary>
    /// Strictly alternates the two f9 prefabs, continuing from the random start that StartGame
    /// gives badfishTyp.
    /// </summary>
    void AddBadfish()
    {
        badfishTyp = badfishTyp  + 1 ;
        badfishTyp = badfishTyp % 2;
        switch (badfishTyp)
        {
            case 0:
                Instantiate(f9_110, new Vector3(0f, 0f, 0f), Quaternion.identity);
                break;
            case 1:
                Instantiate(f9_111, new Vector3(0f, 0f, 0f), Quaternion.identity);
                break;
        }
    }

    /// <summary>
    /// Alternates the two jinyu prefabs and spawns them at (100, 0, -0.05) with a random
    /// whole-degree rotation about z, from 0 to 359.
    /// </summary>
    void AddJinyu()
    {
        jinyuTyp = jinyuTyp + 1;
        jinyuTyp = jinyuTyp % 2;

        Quaternion spawnRotation = Quaternion.identity;
        spawnRotation.eulerAngles = new Vector3(0f, 0f, UnityEngine.Random.Range(0, 360));
        switch (jinyuTyp)
        {
            case 0:
                Instantiate(jinyu_110, new Vector3(100f, 0f, -0.05f), spawnRotation);
                break;
            case 1:
                Instantiate(jinyu_111, new Vector3(100f, 0f, -0.05f), spawnRotation);
                break;
        }
    }
    /// <summary>
    /// Same position and random z rotation as AddJinyu, using the single f12 prefab.
    /// </summary>
    void AddFish12()
    {

        Quaternion spawnRotation = Quaternion.identity;
        spawnRotation.eulerAngles = new Vector3(0f, 0f, UnityEngine.Random.Range(0, 360));
        Instantiate(f12, new Vector3(100f, 0f, -0.05f), spawnRotation);


    }

    /// <summary>
    /// Same as AddFish12 for the f13 prefab.
    /// </summary>
    void AddFish13()
    {

        Quaternion spawnRotation = Quaternion.identity;
        spawnRotation.eulerAngles = new Vector3(0f, 0f, UnityEngine.Random.Range(0, 360));
        Instantiate(f13, new Vector3(100f, 0f, -0.05f), spawnRotation);


    }

    /// <summary>
    /// The guard keeps the counter from going below zero on extra calls.
    /// </summary>
    void BadfishDie()
    {
        if (badfishCount > 0)
        {
            badfishCount--;
        }
    }
    void JinyuDie()
    {
        if (jinyuCount > 0)
        {
            jinyuCount--;
        }
    }

    /// <summary>
    /// Gives each spawner a random last type so the first pick varies between games. addfish1Typ
    /// starts in 0 to 3, which affects only the first step. It then starts the music and calls
    /// Start2 directly, so isStart and isIni are set before Start finishes.
    /// </summary>
    void StartGame()
    {
        addfish1Typ = UnityEngine.Random.Range(0, 4);
        addfish2Typ = UnityEngine.Random.Range(0, 3);
        bigfishTyp = UnityEngine.Random.Range(0, 2);
        badfishTyp = UnityEngine.Random.Range(0, 2);
        PublicData.badfishNum = 0;
        PublicData.jinyuNum = 0;

        SoundManager.GetInstance().InitMusic();
    
        Start2();

    }
    /// <summary>
    /// Marks the game as started and clears the pause flag. Update spawns nothing while isGameSus
    /// is true.
    /// </summary>
    void Start2()
    {
        PublicData.isStart = true;
        PublicData.isIni = true;
        wang.transform.localPosition = new Vector3(0f, 7f, 192f);
        PublicData.isGameSus = false;
       
        
    }
    /// <summary>
    /// Each part acts only when its PublicData flag is set, so showing or hiding the status never
    /// reveals an inactive mission button or combo UI.
    /// </summary>
    void ShowStatus()
    {
        if(PublicData.isMissionPresent)
        {
            missionB.GetComponent<TweenScale>().Play(true);
        }
        if (PublicData.isCombo)
        {
            NGUITools.SetActive(comboUI, true);
        }
    }
    void HideStatus()
    {
        if (PublicData.isMissionPresent)
        {
            missionB.GetComponent<TweenScale>().Play(false);
        }
        if (PublicData.isCombo)
        {
            NGUITools.SetActive(comboUI, false);
        }
    }

    /// <summary>
    /// On first use, while the stored isInfo is 0, it tweens the Info panel out, unpauses and
    /// stores 1. Every later call forwards "Close" to infoB instead.
    /// </summary>
    void InfoClose()
    {
        if (DataBinding.GetInt("isInfo") == 0)
        {
            GameObject.Find("Info").GetComponent<TweenScale>().Play(false);
            PublicData.isGameSus = false;
            DataBinding.SetInt("isInfo", 1);
        }
        else
        {
            infoB.SendMessage("Close");
        }
    }
    /// <summary>
    /// Setting PublicData.isGameSus freezes Update's spawning and skill timers. The call also sets
    /// _nC.isFlip, pauses the AudioSource on the BGM object and tweens in the resume menu. The
    /// stored TouchFish value then picks which state PauseMgr shows.
    /// </summary>
    public void PauseGame()
    {
        NGUITools.SetActive(ResumeM, true);

        PublicData.isGameSus = true;
        _nC.isFlip = true;
        pauseBack.SetActive(true);
        ResumeM.GetComponent<TweenScale>().Play(true);
        GameObject.Find("BGM").GetComponent<AudioSource>().Pause();

        Invoke("ShowAd", 1f);
        Debug.LogError("Touch4 = " + DataBinding.GetInt("TouchFish"));
        if (DataBinding.GetInt("TouchFish") == 1)
        {
            PauseMgr.Instance.TouchFinshingOn();
        }
        else
        {
            PauseMgr.Instance.TouchFinshingOff();
        }  
    }

    /// <summary>
    /// Same pause as PauseGame, without updating PauseMgr's touch state.
    /// </summary>
    public void ShowTutorialPause()
    {
        NGUITools.SetActive(ResumeM, true);
        PublicData.isGameSus = true;
        _nC.isFlip = true;
        pauseBack.SetActive(true);
        ResumeM.GetComponent<TweenScale>().Play(true);

        GameObject.Find("BGM").GetComponent<AudioSource>().Pause();

        Invoke("ShowAd", 1f);
    }

    /// <summary>
    /// Plays the resume menu tween backwards and unpauses 0.4 s later in ReGame, so the game stays
    /// frozen while the menu closes.
    /// </summary>
    void ResumeGame()
    {
        ResumeM.GetComponent<TweenScale>().Play(false);
        Invoke("ReGame", 0.4f);
    }
    /// <summary>
    /// Undoes PauseGame. The BGM restarts only when SoundManager reports music on, so music stays
    /// silent for a player who turned it off.
    /// </summary>
    void ReGame()
    {
        PublicData.isGameSus = false;
        isShowAd = false;
        pauseBack.SetActive(false);
        _nC.isFlip = false;
        if (SoundManager.GetInstance().MusicOn)
        {
            GameObject.Find("BGM").GetComponent<AudioSource>().Play();
        }
        NGUITools.SetActive(ResumeM, false);
    }

    /// <summary>
    /// Sets the scene name that loadScene reads, then starts loadScene as a coroutine by name.
    /// </summary>
    void BackToHome()
    {
        PublicData.loadName = "Choose1";
        StartCoroutine("loadScene");

    }
    /// <summary>
    /// Yielding the AsyncOperation resumes the coroutine once the load has finished.
    /// </summary>
    System.Collections.IEnumerator loadScene()
    {
        AsyncOperation async = Application.LoadLevelAsync(PublicData.loadName);
        yield return async;

    }
	void CloseHint () {
        hintUI.GetComponent<TweenScale>().Play(false);
	}
    void BuyGold () {
        hintUI.GetComponent<TweenScale>().Play(false);
    }
    void OpenLead(){
    }
    /// <summary>
    /// These two unpause without touching any UI. RateBack ignores its string argument.
    /// </summary>
    void StopSus(){
        PublicData.isGameSus = false;
    }
    void RateBack(string ss){
        PublicData.isGameSus = false;
    }
    void ExitGame(string ss){
        Application.Quit();
    }

    /// <summary>
    /// Spawns three objects from the Resources "gold" prefab at this object's position, 0.1 s
    /// apart, by chaining Invoke. The first two receive SetGold 0.4 and the third receives 300.
    /// </summary>
    void Jinbi1()
    {
        GameObject gold = (GameObject)Instantiate(Resources.Load("gold"), transform.position, Quaternion.identity);
        gold.SendMessage("SetGold", 0.4f);
        Invoke("Jinbi2", 0.1f);
    }
    void Jinbi2()
    {
        GameObject gold = (GameObject)Instantiate(Resources.Load("gold"), transform.position, Quaternion.identity);
        gold.SendMessage("SetGold", 0.4f);
        Invoke("Jinbi3", 0.1f); 
    }
    void Jinbi3()
    {
        GameObject gold = (GameObject)Instantiate(Resources.Load("gold"), transform.position, Quaternion.identity);
        gold.SendMessage("SetGold",300f);
    }
    /// <summary>
    /// Quits only when PublicData.isStart is false and isShowAd is not set. Start2 sets isStart
    /// during Start, so after this scene has started the call does nothing unless isStart is
    /// cleared again.
    /// </summary>
    void OnBack()
    {
        if (!PublicData.isStart)
        {
            if (!isShowAd)
            {
                Application.Quit();
            }
        }
    }
    /// <summary>
    /// Doubles PublicData.multiplier and wraps back to 1 once it passes 8, cycling 1, 2, 4, 8 from
    /// a start of 1. It then notifies multiL and redraws the price with the same product as Start.
    /// </summary>
    void SetMulti()
    {
        PublicData.multiplier = PublicData.multiplier * 2;
        if (PublicData.multiplier > 8)
        {
            PublicData.multiplier = 1;
        }
        multiL.SendMessage("SetMulti", SendMessageOptions.DontRequireReceiver);

        paiPriceL.text = (PublicData.multiplier * PublicData.paiPrice * PublicData.Sence_NetGoldCostAddtive).ToString();
    }
	
		/// <summary>
		/// Activates the achievement panel, asks its children to Refresh, sets the clip range,
		/// plays the fade and scale tweens and pauses Update. isAchvOpen is set only in ShowAchv
		/// 0.3 s later, when the list moves to z -1000.
		/// </summary>
		void OpenAchv(){
			if(!isAchvOpen){
				achvM.SetActive(true);
                achvM.BroadcastMessage("Refresh");
            achvPanel.clipRange=new Vector4(0,-115,4000,1408); 
            NGUITools.SetActive(grayBack, true);
            NGUITools.SetActive(achvBack, true);
            achvAlphaTw.Play(true);
			achvBackTw.Play(true);
			Invoke("ShowAchv",0.3f);
				PublicData.isGameSus=true;
			}
			}
			/// <summary>
			/// Moves the list to z 10000, reverses the tweens and hides the gray backing. 0.4 s
			/// later CloseAchvEnd deactivates the panel, clears isAchvOpen and unpauses.
			/// </summary>
			public void CloseAchv(){
				if(isAchvOpen){
                achvsT.localPosition = new Vector3(0f, 0f, 10000f);
				achvAlphaTw.Play(false);
				achvBackTw.Play(false);
                NGUITools.SetActive(grayBack, false);
				Invoke("CloseAchvEnd",0.4f);
				}
				
			}
			void CloseAchvEnd(){
				achvM.SetActive(false);
                NGUITools.SetActive(achvBack, false);
				isAchvOpen=false;
                PublicData.isGameSus = false;
			}
			void ShowAchv(){
                achvsT.localPosition = new Vector3(0f, 0f, -1000f);
				isAchvOpen=true;
			}
	
	 /// <summary>
	 /// Plays renyuShows only when sound is on, then spawns f15 at the origin and sets
	 /// PublicData.isSuperFish.
	 /// </summary>
	 void SuperFish(){
        if (SoundManager.GetInstance().SoundOn)
        {
            renyuShows.Play();
        }
        Instantiate(f15, new Vector3(0f, 0f, 0f), Quaternion.identity);
        PublicData.isSuperFish = true;
    }

}
