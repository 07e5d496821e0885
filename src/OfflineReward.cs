/*
 * On start, offers the offline gold reward when the stored "isInfo" value is nonzero and no
 * ChooseScene instance exists. The reward is shown through FreeCoins only while stored gold is
 * below mRewardLimt.
 */
using UnityEngine;

public class OfflineReward : MonoBehaviour {

    public static OfflineReward Instance;
    [SerializeField]
    private int mRewardGoldNum = 100;
    int mRewardLimt = 10000;

	// Use this for initialization
	void Awake ()
	{
	    Debug.LogError("Trans = " + transform.name); 
        Instance = this;
	}

    private void Start()
    {
        int isInit = DataBinding.GetInt("isInfo");

        if (BuildCfg.IsReEnterGame)
        {
            
        }

        if (ChooseScene.Instance == null)
        {
            if (isInit != 0)
            {
                CheckReward();
            }
        }
    }

    

    /// <summary>
    /// With the limit at 10000, stored gold of 9999 shows the reward, while 10000 or more shows
    /// nothing.
    /// </summary>
    public void CheckReward()
    {
        int goldNum = DataBinding.GetInt("gold");
        if (goldNum < mRewardLimt)
        {
            FreeCoins.Instance.ShowOffLineGold();
        }
    }
}
