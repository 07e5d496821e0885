/*
 * Checks once per enable whether the player is owed a daily login reward and, if so, grants and
 * shows it. OnEnable starts waitForLoadFinished, which polls each frame until LoadMgr exists and
 * reports LoadFinished. It then starts CheckDailyReward, unless an object named InfoP is in the
 * scene. CheckDailyReward posts the device identifier to BuildCfg.DailyRewardUrl and reads a day
 * number from the reply. For days 1 to 7 it ticks the check marks, applies that day's reward to
 * DataBinding values and opens the reward panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using KyleMiniJSON;
using System;

public class DailyReward : MonoBehaviour
{

    public static DailyReward Instance;
    public Transform DailyRewardRoot;
    public TweenScale DailyRewardTw;
    /// <summary>
    /// Check marks in day order. ShowDailyRewardCheck turns on a prefix of this array, so element i
    /// stands for day i+1.
    /// </summary>
    public Transform[] Check;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Every mark starts hidden; only the marks for days already reached are turned on later.
        foreach (Transform tf in Check) {
            tf.gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        // Stopping first means re-enabling restarts the wait instead of running a second copy next
        // to the first. It also cancels a CheckDailyReward that is still waiting on its request.
        StopAllCoroutines();
        StartCoroutine("waitForLoadFinished");
    }

    IEnumerator waitForLoadFinished()
    {
        // Two loops are needed: the manager instance may not exist yet, and once it does, its
        // LoadFinished flag is polled once per frame.
        while (LoadMgr.Instance == null)
        {
            yield return 1;
        }
        while (!LoadMgr.Instance.LoadFinished)
        {
            yield return 1;
        }
        // The check is skipped entirely while an InfoP object is present, and nothing retries it
        // unless the component is enabled again.
        if (!GameObject.Find("InfoP"))
        {
            StartCoroutine("CheckDailyReward");
        }
        
    }

    IEnumerator CheckDailyReward()
    {
        string m_info = string.Empty;
        Hashtable headers = new Hashtable();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");
        // The body is a small JSON object holding the app id and the device's unique identifier
        // under the key mac.
        string data = "{\"appId\":\"YOUR_APP_ID\"," +
            "\"mac\":\"" + SystemInfo.deviceUniqueIdentifier + "\"}";
        byte[] postBytes = Encoding.UTF8.GetBytes(data);
        Debug.LogError("SystemInfo.deviceUniqueIdentifier =" + SystemInfo.deviceUniqueIdentifier);
        string url = BuildCfg.DailyRewardUrl;
        WWW www = new WWW(url, postBytes, headers);
        // Yielding the WWW suspends the coroutine until the request completes or fails.
        yield return www;
        if (www.error != null)
        {
            m_info = www.error;
            Debug.LogError(m_info);
            // On a network error nothing is granted and the coroutine ends.
            yield break;
        }
        m_info = www.text;
        Debug.LogError(m_info);
        int resoult = ReadJsonFromDailyLoginData(m_info);
        // Only day numbers 1 to 7 act; the -1 from a failed or not-logged-in reply, and any larger
        // count, are ignored. For example, a reply with num 3 lights three marks, adds one jn_slow
        // and opens the panel.
        if (resoult <= 7 && resoult > 0) {
            ShowDailyRewardCheck(resoult);
            GiveReward(resoult);
            ShowDailyReward();
        }
    }

    /// <summary>
    /// Adds one day's reward to the stored value, then messages the matching display object to
    /// refresh if it is found. Days 1, 2, 5 and 7 add 100, 300, 500 and 1500 gold; day 3 adds one
    /// jn_slow; days 4 and 6 add five jn_morefish or jn_moregold. Any other index changes nothing.
    /// </summary>
    public void GiveReward(int dayIndex) { 
        switch (dayIndex) { 
            case 1:
                int gold=DataBinding.GetInt("gold");
                gold+=100;
                DataBinding.SetInt("gold",gold);
                GameObject statusright = GameObject.Find("StatusRight");
                if (statusright)
                {
                    statusright.SendMessage("RefreshGold");
                }
            break;
            case 2:
                int gold_1=DataBinding.GetInt("gold");
                gold_1+=300;
                DataBinding.SetInt("gold",gold_1);
                GameObject statusright_1 = GameObject.Find("StatusRight");
                if (statusright_1)
                {
                    statusright_1.SendMessage("RefreshGold");
                }
                break;
            case 3:
                int jinslow=DataBinding.GetInt("jn_slow");
                jinslow++;
                DataBinding.SetInt("jn_slow",jinslow);
                GameObject storecontrol=GameObject.Find("StoreControl");
                if(storecontrol)
                {
                    storecontrol.SendMessage("RefreshUi");
                }

                break;
            case 4:
                int jinmore=DataBinding.GetInt("jn_morefish");
                jinmore+=5;
                DataBinding.SetInt("jn_morefish",jinmore);
                GameObject storecontrol_1=GameObject.Find("StoreControl");
                if(storecontrol_1)
                {
                    storecontrol_1.SendMessage("RefreshUi");
                }
                break;
            case 5:
                int gold_2=DataBinding.GetInt("gold");
                gold_2+=500;
                DataBinding.SetInt("gold",gold_2);
                GameObject statusright_2 = GameObject.Find("StatusRight");
                if (statusright_2)
                {
                    statusright_2.SendMessage("RefreshGold");
                }
                break;
            case 6:
                int jinmoregold=DataBinding.GetInt("jn_moregold");
                jinmoregold+=5;
                DataBinding.SetInt("jn_moregold",jinmoregold);
                GameObject storecontrol_3=GameObject.Find("StoreControl");
                if(storecontrol_3)
                {
                    storecontrol_3.SendMessage("RefreshUi");
                }
                break;
            case 7:
                int gold_3=DataBinding.GetInt("gold");
                gold_3+=1500;
                DataBinding.SetInt("gold",gold_3);
                GameObject statusright_3 = GameObject.Find("StatusRight");
                if (statusright_3)
                {
                    statusright_3.SendMessage("RefreshGold");
                }
                break;
        
        }
    
    
    }

    /// <summary>
    /// Expects a reply shaped like {"status":"suc","info":{"num":N,"isLogin":L}} and returns N only
    /// when L is 1, otherwise -1. A reply that is not a JSON object also gives -1, while a missing
    /// key or a non-numeric num or isLogin throws instead.
    /// </summary>
    int ReadJsonFromDailyLoginData(string Info) { 
        Dictionary<string,object> rootJson = Json.Deserialize(Info) as Dictionary<string,object>;
        if (rootJson != null && rootJson["status"].ToString() == "suc")
        {
            Dictionary<string, object> infoJson = rootJson["info"] as Dictionary<string, object>;
            int num = int.Parse(infoJson["num"].ToString());
            int islogin=int.Parse( infoJson["isLogin"].ToString());
            if (islogin == 1) { 
                return num;
            }
            return -1;
        }
        return -1;
    }

    public void quit()
    {
        DailyRewardRoot.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reset before Play makes the scale tween start from the beginning every time the panel opens.
    /// </summary>
    public void ShowDailyReward()
    {
        DailyRewardRoot.gameObject.SetActive(true);
        DailyRewardTw.Reset();
        DailyRewardTw.Play(true);
    }

    /// <summary>
    /// Turns on marks 0 to Index-1. If Index is larger than Check.Length, no mark is turned on at
    /// all.
    /// </summary>
    void ShowDailyRewardCheck(int Index) { 
        if (Index <= Check.Length)
        {
            for (int i = 0; i < Index; i++) {
                Check[i].gameObject.SetActive(true);
            }
        }
    }
}
