/*
 * Shows achievement notices and an unread-count badge, and keeps the next-star thresholds in
 * PublicData current. Start borrows the shared notice widgets from LoadMgr, hides the badge and
 * fills every threshold from the saved star counts. AddAchv queues a type with its current star
 * count, refreshes that type's threshold and raises the badge. ShowNewAchv drains the queue one
 * notice every 1.7 seconds, each notice sliding in with messageTw and passing its star count to
 * messageStars. Badge increments are staggered through the waitForPost counter, and SortItem
 * restacks the list items gathered by InitItemArray.
 */
using UnityEngine;
using System.Collections.Generic;
using KyleMiniJSON;

public class AchvManager : MonoBehaviour
{
	public UILabel messageL;
	public UISprite messageBack;
	
	public TweenPosition messageTw;
	public UISprite fishIcon;
	public Transform fishIconT;
	public GameObject messageStars;
	public GameObject messageM;
	

    /// <summary>
    /// One list item per achievement type, 0 to 8 and 10 to 15; there is no item9.
    /// </summary>
    [SerializeField]
	private GameObject item0;
    [SerializeField]
	private GameObject item1;
    [SerializeField]
	private GameObject item2;
    [SerializeField]
	private GameObject item3;
    [SerializeField]
	private GameObject item4;
    [SerializeField]
	private GameObject item5;
    [SerializeField]
	private GameObject item6;
    [SerializeField]
	private GameObject item7;
    [SerializeField]
	private GameObject item8;
    [SerializeField]
	private GameObject item10;
    [SerializeField]
	private GameObject item11;
    [SerializeField]
	private GameObject item12;
    [SerializeField]
	private GameObject item13;
    [SerializeField]
	private GameObject item14;
    [SerializeField]
	private GameObject item15;
    [SerializeField]
    private GameObject AchvM;
    
    public static AchvManager Instance;
    /// <summary>
    /// messageNum is the number shown on the badge; waitForPost counts increments requested but not
    /// yet shown.
    /// </summary>
    private int messageNum = 0;
    private int waitForPost = 0;
    private List<GameObject> ItemArray = new List<GameObject>();
    
	/// <summary>
	/// messTypList and messStarList are parallel queues: entry i of each belongs to the same
	/// notice, so they are added to and removed from together.
	/// </summary>
	BetterList<int> messTypList = new BetterList<int>();
	BetterList<int> messStarList = new BetterList<int>();
	static int LastCanRewardIndex = 0;
	
	// Use this for initialization
	void Start ()
	{
		// From here on the references held by LoadMgr.Instance replace whatever was assigned in
		// the inspector, so LoadMgr.Instance must already exist when this Start runs.
		messageL = LoadMgr.Instance.messageL;	messageBack = LoadMgr.Instance.messageBack;	messageTw = LoadMgr.Instance.messageTw;
		fishIcon = LoadMgr.Instance.fishIcon;	fishIconT = LoadMgr.Instance.fishIconT;	messageStars = LoadMgr.Instance.messageStars;
		messageM = LoadMgr.Instance.messageM;
			
		
		messageL.alpha = 0;
		messageBack.alpha = 0;
        GetNextAchv();
        // AchvM stays active for 0.3 seconds before DisableAchvs hides it.
        Invoke("DisableAchvs", 0.3f);
        InitItemArray();
        // Instance is published only after ItemArray is filled, so a caller reaching SortItem
        // through it sees the full list.
        Instance = this;
	}
    
    /// <summary>
    /// The order added here is the starting order that SortItem later rearranges.
    /// </summary>
    void InitItemArray()
    {
        ItemArray.Add(item0);
        ItemArray.Add(item1);
        ItemArray.Add(item2);
        ItemArray.Add(item3);
        ItemArray.Add(item4);
        ItemArray.Add(item5);
        ItemArray.Add(item6);
        ItemArray.Add(item7);
        ItemArray.Add(item8);
        ItemArray.Add(item10);
        ItemArray.Add(item11);
        ItemArray.Add(item12);
        ItemArray.Add(item13);
        ItemArray.Add(item14);
        ItemArray.Add(item15);
    }
	
	void DisableAchvs()
	{
		AchvM.SetActive(false);
	}

	/// <summary>
	/// For each type n it reads the saved star count under key "Achv{n}_s" and stores
	/// PublicData.GetAchvCount(n, stars) in PublicData.nextAchv{n}; AddAchv repeats the same
	/// computation for a single type.
	/// </summary>
	void GetNextAchv()
	{
		PublicData.nextAchv0 = PublicData.GetAchvCount(0, DataBinding.GetInt("Achv0_s"));
		PublicData.nextAchv1 = PublicData.GetAchvCount(1, DataBinding.GetInt("Achv1_s"));
		PublicData.nextAchv2 = PublicData.GetAchvCount(2, DataBinding.GetInt("Achv2_s"));
		PublicData.nextAchv3 = PublicData.GetAchvCount(3, DataBinding.GetInt("Achv3_s"));
		PublicData.nextAchv4 = PublicData.GetAchvCount(4, DataBinding.GetInt("Achv4_s"));
		PublicData.nextAchv5 = PublicData.GetAchvCount(5, DataBinding.GetInt("Achv5_s"));
		PublicData.nextAchv6 = PublicData.GetAchvCount(6, DataBinding.GetInt("Achv6_s"));
		PublicData.nextAchv7 = PublicData.GetAchvCount(7, DataBinding.GetInt("Achv7_s"));
		PublicData.nextAchv8 = PublicData.GetAchvCount(8, DataBinding.GetInt("Achv8_s"));
		PublicData.nextAchv10 = PublicData.GetAchvCount(10, DataBinding.GetInt("Achv10_s"));
		PublicData.nextAchv11 = PublicData.GetAchvCount(11, DataBinding.GetInt("Achv11_s"));
		PublicData.nextAchv12 = PublicData.GetAchvCount(12, DataBinding.GetInt("Achv12_s"));
		PublicData.nextAchv13 = PublicData.GetAchvCount(13, DataBinding.GetInt("Achv13_s"));
		PublicData.nextAchv14 = PublicData.GetAchvCount(14, DataBinding.GetInt("Achv14_s"));
		PublicData.nextAchv15 = PublicData.GetAchvCount(15, DataBinding.GetInt("Achv15_s"));
	}

	void AddAchv(int typ)
	{
		messTypList.Add(typ);
		// The star count is read as saved now, so the new count must be stored before this call;
		// the notice later shows this value.
		int starNum =  DataBinding.GetInt("Achv" + typ + "_s");
		messStarList.Add(starNum);
		
		// A type with no case, such as 9, is still queued and shown, but no threshold is
		// refreshed.
		switch(typ)
		{
		case 0:
			PublicData.nextAchv0 = PublicData.GetAchvCount(0, starNum);
			break;
		case 1:
			PublicData.nextAchv1 = PublicData.GetAchvCount(1, starNum);
			break;
		case 2:
			PublicData.nextAchv2 = PublicData.GetAchvCount(2, starNum);
			break;
		case 3:
			PublicData.nextAchv3 = PublicData.GetAchvCount(3, starNum);
			break;
		case 4:
			PublicData.nextAchv4 = PublicData.GetAchvCount(4, starNum);
			break;
		case 5:
			PublicData.nextAchv5 = PublicData.GetAchvCount(5, starNum);
			break;
		case 6:
			PublicData.nextAchv6 = PublicData.GetAchvCount(6, starNum);
			break;
		case 7:
			PublicData.nextAchv7 = PublicData.GetAchvCount(7, starNum);
			break;
		case 8:
			PublicData.nextAchv8 = PublicData.GetAchvCount(8, starNum);
			break;
		case 10:
			PublicData.nextAchv10 = PublicData.GetAchvCount(10, starNum);
			break;
		case 11:
			PublicData.nextAchv11 = PublicData.GetAchvCount(11, starNum);
			break;
		case 12:
			PublicData.nextAchv12 = PublicData.GetAchvCount(12, starNum);
			break;
		case 13:
			PublicData.nextAchv13 = PublicData.GetAchvCount(13, starNum);
			break;
		case 14:
			PublicData.nextAchv14 = PublicData.GetAchvCount(14, starNum);
			break;
		case 15:
			PublicData.nextAchv15 = PublicData.GetAchvCount(15, starNum);
			break;
		}
		
		AddMess();
		
		// Only the first item added to an empty queue starts playback, unless a notice is still
		// showing; later items are picked up by the repeating ShowNewAchv.
		if(messTypList.size == 1 && !IsInvoking("ShowNewAchv"))
		{
			ShowNewAchv();
		}
	}
	
	/// <summary>
	/// Only the first pending increment starts the AddMessNum chain; later calls just raise
	/// waitForPost and are consumed by the running chain. Example: three calls in a row make the
	/// badge read 1, 2 and 3 at about 0.4, 0.65 and 0.9 seconds.
	/// </summary>
	void AddMess()
	{
		waitForPost++;
		if(waitForPost == 1)
		{
			Invoke("AddMessNum", 0.4f);
		}
	}
	
	/// <summary>
	/// Lowers the badge at once and hides both label and background when it reaches zero.
	/// </summary>
	void MinusMess()
	{
		messageNum--;
		
		messageL.text = messageNum.ToString();
		
		if(messageNum == 0)
		{
			messageL.alpha = 0;
			messageBack.alpha = 0;
		}
	}
	
	void AddMessNum()
	{
		if(waitForPost > 0)
		{
			
			// The badge becomes visible only on the step from 0 to 1.
			if(messageNum == 0)
			{
				messageL.alpha = 1;
				messageBack.alpha = 1;
			}
			
			waitForPost--;
			messageNum++;
			
			// The badge pulses by scaling from 65 back to its set scale over 0.2 seconds; ShowNum
			// changes the digit 0.15 seconds in, near the end of the pulse.
			iTween.ScaleFrom(messageM,iTween.Hash("x",65,"y",65f,"z",1,"time",0.2f,"islocal",true));
			Invoke("ShowNum", 0.15f);
			
			// Re-arms itself; the chain stops on the first call that finds waitForPost at zero.
			Invoke("AddMessNum", 0.25f);
		}
	}
	
	void ShowNum()
	{
		messageL.text = messageNum.ToString();
	}
	
	void ShowNewAchv()
	{
		if(messTypList.size > 0)
		{
			// Index 0 is the oldest entry, so notices play in the order AddAchv received them.
			NewAchv(messTypList[0], messStarList[0]);
			messTypList.RemoveAt(0);
			messStarList.RemoveAt(0);
			
			// Once the queue is empty nothing is rescheduled, which lets the next AddAchv start
			// playback again.
			Invoke("ShowNewAchv", 1.7f);
		}
	}
	
	void NewAchv(int typ, int sNum)
	{
		// The icon sprite is chosen by type, e.g. type 4 uses "fish_i_4".
		fishIcon.spriteName =  "fish_i_" + typ;
		fishIconT.localScale = new Vector3(200,200,0);
		
		// Types 3, 10, 13 and 15 stay upright, 14 turns to -90 degrees, and every other type turns
		// to 90 degrees.
		if(typ ==3 || typ == 10|| typ == 13 || typ == 15)
		{
			fishIconT.localEulerAngles = new Vector3(0,0,0);
		}
		else if(typ == 14)
		{
			fishIconT.localEulerAngles = new Vector3(0,0,-90);
		}
		else
		{
			fishIconT.localEulerAngles = new Vector3(0,0,90);
		}
		
		messageTw.Play(true);
		
		messageStars.SendMessage("AddStar", sNum);
		// The tween reverses at 1.6 seconds, just before ShowNewAchv's 1.7-second step brings in
		// the next notice.
		Invoke("NewAchvEnd", 1.6f);
	}
	
	void NewAchvEnd()
	{
		messageTw.Play(false);
	}
    /// <summary>
    /// Moves obj to the front of ItemArray and restacks every item vertically, keeping each x and
    /// z. Starting at y 510 and stepping 260 down, the 15 items land at 510, 250, -10 and so on to
    /// -3130. If obj is not in the list, Remove does nothing and Insert adds it, so the list grows
    /// by one.
    /// </summary>
    public void SortItem(GameObject obj)
    {
        ItemArray.Remove(obj);
        ItemArray.Insert(0,obj);
        int currentY = 510;
        int jiange = 260;
        Debug.LogError("LLLL");
        for (int i = 0; i < ItemArray.Count; i++)
        {
            Vector3 fishPostion = ItemArray[i].transform.localPosition;
            fishPostion.y = currentY;
            ItemArray[i].transform.localPosition = fishPostion;
            currentY -= jiange;
            Debug.LogError("Name = " + ItemArray[i].transform.name);
        }
    }
}
