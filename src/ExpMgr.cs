/*
 * Loads Resources/Json/Exp in Awake and fills the BuildCfg tables, keyed from 1. The per-level
 * experience comes from LeveExp, the rewards from LeveReward, and LevelExp receives the running
 * totals.
 */
using UnityEngine;
using System.Collections.Generic;
using KyleMiniJSON;

public class ExpMgr : MonoBehaviour {

    public static ExpMgr Instance;

	void Awake(){
		Instance = this;
		InitExpData ();
	}

	void Start () {
		
	}

	void Update () {
		
	}

	//计算经验
	public void InitExpData ( ) {


		TextAsset mTextAsset = (TextAsset)Resources.Load ("Json/Exp");
		Dictionary<string, object> _JsonDesia = Json.Deserialize (mTextAsset.ToString()) as Dictionary<string ,object>;
		Dictionary<string, object> _JsonList =   (_JsonDesia["Exp"]) as Dictionary<string ,object>;
		List<object> eDetial = _JsonList ["LeveExp"] as List<object>;
		// The tables are cleared before they are refilled, so a second call does not throw on
		// duplicate keys.
		BuildCfg.LevelExp.Clear();
		BuildCfg.LevelExpDeta.Clear();
		//计算经验
		for ( var i = 0; i <eDetial.Count ;i++ )
		{
			BuildCfg.LevelExpDeta.Add ( i+1 , int.Parse (eDetial[i].ToString() )); 
		}


		eDetial = _JsonList ["LeveReward"] as List<object>;
		BuildCfg.LevelReward.Clear();

		int iNum = 0;
		//礼包数量
		for ( var i = 0; i <eDetial.Count ;i++ )
		{
			BuildCfg.LevelReward.Add ( i+1 , int.Parse (eDetial[i].ToString() )); 
		}
		// Builds cumulative thresholds; for example, deltas of 100, 150 and 200 give 100, 250 and
		// 450, which is the table that FindLeve scans.
		for ( var i = 0; i < BuildCfg.LevelExpDeta.Count ;i++ )
		{
			iNum += BuildCfg.LevelExpDeta[i+1];
			BuildCfg.LevelExp.Add (i+1 , iNum); 
		}



	}
	void OnEnable(){
		
	}
	
}
