/*
 * Runs the scene-unlock panel. It hides and shows the notification, title and quit button, and
 * starts unlock purchases through AndroidStoreMgr.
 */
using UnityEngine;
using System.Collections;

public class UnlockScene : MonoBehaviour 
{
    public Transform UnlockScene2;
    public Transform UnlockScene3;
    public Transform UnlockScene4;
    public Transform SceneRoot;

    public TweenScale AnimTw;

    public static UnlockScene Instance;
    public Transform QuitTs;
    public Transform Title;
    
    public Transform UnlockSceneNtf;

    void Awake()
    {
        Instance=this;      
    }
    void OnGUI()
    {

    }
    void OnEnable()
    {
    
        
    }
    public void ResetAllScene()
    {
        QuitTs.gameObject.SetActive(false);
        Title.gameObject.SetActive(false);

        UnlockScene2.gameObject.SetActive(false);
        UnlockScene3.gameObject.SetActive(false);
        UnlockScene4.gameObject.SetActive(false);
        UnlockSceneNtf.gameObject.SetActive(false);
    }
    public void ShowUnLockScene(int Id)
    {
        // Shows the same fixed message whatever Id is.
        AndroidMM.OutMsg("未开启的关卡，需要先闯过珊瑚海！");
    }

    IEnumerator WaitshowQuit()
    {
        yield return new WaitForSeconds(1.5f);
        QuitTs.gameObject.SetActive(true);
    }

    public void HideUnlockScene()
    {
        SceneRoot.gameObject.SetActive(false);
    }
    public void BuySence2()
    {
        AndroidStoreMgr.Instance.BuyProduct(Products.UnlockSceneGiftBag, 1);

    }
    public void BuySence3()
    {

        AndroidStoreMgr.Instance.BuyProduct(Products.UnlockSceneGiftBag, 1);
    }
    public void BuySence4()
    {
        // Scene 4 can be bought only once "UnlockedScene" is at least 3. Below that, the
        // notification shows the hint for scene 3.
        if (DataBinding.GetInt("UnlockedScene") < 3)
        {
            UnlockSceneNtf.gameObject.SetActive(true);
            UnlockSceneNtf.SendMessage("SetHintToUnluckScene", 3);
        }
        else
        {
            AndroidStoreMgr.Instance.BuyProduct(Products.UnlockSceneGiftBag, 1);
        }
    }
    //解锁场景
    public void ShowHintScene(int Id)
    {
        ResetAllScene();
        // Needs a DailyBonusMger on the same object.
        gameObject.GetComponent<DailyBonusMger>().HiadeAllItems();
        SceneRoot.gameObject.SetActive(true);
        UnlockSceneNtf.gameObject.SetActive(true);
        // Only ids 2 and 3 set a hint text. Other ids show the notification unchanged.
        switch (Id)
        {
            case 2:
                UnlockSceneNtf.SendMessage("SetHintToUnluckScene", 2);
                break;
            case 3:
                UnlockSceneNtf.SendMessage("SetHintToUnluckScene", 3);
                break;
            default:
                break;

        }
        AnimTw.Reset();
        AnimTw.Play(true);
        Title.gameObject.SetActive(true);
        // Restarting the string-named coroutine makes the quit button appear 1.5 s after the
        // latest call.
        StopCoroutine("WaitshowQuit");
        StartCoroutine("WaitshowQuit");
    }
}
