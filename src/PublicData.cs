/*
 * Holds shared game state as static fields that other classes read and write directly: the scene
 * to load, effect factors, screen-scaled bounds, pause and mode flags, catch tallies, achievement
 * thresholds and gold totals. GetAchvCount and GetAchvReward map a fish type and an achievement
 * level to fixed targets and rewards, while GetLv and LvExp go through BuildCfg. AddFishCount
 * handles each catch: it adds gold to the totals, bumps the tally for the fish type, and
 * increments a persisted count through DataBinding. Once that count reaches the type's nextAchv
 * threshold, it raises the stored achievement level and messages AchvsManager.
 */
using UnityEngine;

public class PublicData
{
		/// <summary>
		/// Scene name that SceneLoading.loadScene passes to LoadLevelAdditiveAsync, so it has to be
		/// set before a SceneLoading object starts.
		/// </summary>
		public static string loadName=string.Empty;
		
		public static float Jin_SlowFactor=1f;
		public static float Jin_AddNumFactor=0f;
		public static float Jin_AddGoldFactor=0f;
		public static float Scene_GoldAddtive=0f;
		public static float Sence_NetGoldCostAddtive=1;
	
		/// <summary>
		/// These four are computed once, when the class is first used, from Screen.height at that
		/// moment, and later resolution changes do not update them. Screen.height/2 is integer
		/// division, so 1537 gives 768. For a height of 1536: up 768, down -768, left -400*1/4 =
		/// -100, right 600*1*7/4 = 1050.
		/// </summary>
		public static float upLimit=Screen.height/2;
		public static float downLimit=-Screen.height/2;
		public static float leftLimit=-400*(Screen.height/1536f)/4;
		public static float rightLimit=600*(Screen.height/1536f)*7/4;
	
		/// <summary>
		/// Fixed values; unlike the four bounds above, they do not scale with the screen.
		/// </summary>
		public static float fupLimit=0.91F;
		public static float fdownLimit=-0.91F;
		public static float fleftLimit=99.38F;
		public static float frightLimit=100.67F;
		/// <summary>
		/// The only instance member; every other field and method here is static, so this exists
		/// only on a created PublicData object and not in the shared state.
		/// </summary>
		public Transform TargetCenter;
	
		/// <summary>
		/// Pause flag. RaceManager stops advancing its countdown while it is true. StoreControl
		/// sets it on opening the store and clears it when the store finishes closing, or when the
		/// gold hint is declined with the store closed.
		/// </summary>
		public static bool isGameSus=false;
		public static bool isStart=false;
		public static bool isIni = false;
		public static bool isMissionON=false;
		public static bool isMissionPresent=false;
	
		public static bool isDouble = false;
		public static bool isDun = false;
		public static bool isEnhance = false;
		public static bool isSpeed = false;
		public static bool isMusicOn = false;
		public static bool isBroken=false;
		public static bool isMove=false;
		
		/// <summary>
		/// Selects which wang counter AddFishCount credits with catch gold: 0 to 6 map to
		/// wang1Count through wang7Count, and any other value credits none.
		/// </summary>
		public static int curPT=0;
		public static int paiPrice=10;
		public static float moveSen_max=6.5F;
		public static float moveSen_min=1.5F;
	
		public static float fishSen_max=5.5F;
		public static float fishSen_min=1.5f;
	
		public static int comboCount=0;
		public static bool isCombo=false;
		public static bool isCatch=false;
		
		/// <summary>
		/// Tallies raised by AddFishCount for fish types 1 to 15, while type 0 raises jinyuCount
		/// instead. These are not persisted, unlike the DataBinding counts that AddFishCount
		/// updates alongside them.
		/// </summary>
		public static int fish1Count=0;
		public static int fish2Count=0;
		public static int fish3Count=0;
		public static int fish4Count=0;
		public static int fish5Count=0;
		public static int fish6Count=0;
		public static int fish7Count=0;
		public static int fish8Count=0;
		public static int fish9Count=0;
		public static int fish10Count=0;
		public static int fish11Count=0;
		public static int fish12Count=0;
		public static int fish13Count=0;
		public static int fish14Count=0;
		public static int fish15Count=0;
		public static int jinyuCount=0;
	
		/// <summary>
		/// Achievement threshold per fish type, compared by AddFishCount against the persisted
		/// catch count for that type; a value of 0 switches the check off.
		/// </summary>
		public static int nextAchv0=0;
		public static int nextAchv1=0;	
		public static int nextAchv2=0;	
		public static int nextAchv3=0;	
		public static int nextAchv4=0;	
		public static int nextAchv5=0;	
		public static int nextAchv6=0;	
		public static int nextAchv7=0;	
		public static int nextAchv8=0;
		public static int nextAchv9=0;
		public static int nextAchv10=0;	
		public static int nextAchv11=0;	
		public static int nextAchv12=0;	
		public static int nextAchv13=0;	
		public static int nextAchv14=0;	
		public static int nextAchv15=0;
	
		/// <summary>
		/// Sum of the truncated gold of every catch passed to AddFishCount, whatever the fish type.
		/// </summary>
		public static int goldCount=0;
	
		public static int wang1Count=0;
		public static int wang2Count=0;
		public static int wang3Count=0;
		public static int wang4Count=0;
		public static int wang5Count=0;
		public static int wang6Count=0;
		public static int wang7Count=0;
	
		public static int fish12Num=0;
		public static int fish13Num=0;
		public static int badfishNum=0;
		public static int jinyuNum=0;
	
		public static int superGoldCount=0;
		public static int multiplier=2;
	
		public static float additionalRate=0;
		public static float speedRate=1;
		public static bool isSuper=false;
		public static int goldPerLift=0;
	
		public static bool isSuperFish = false;
		public static bool isYuChao = false;
		public static bool IsTutorial = false;
	
		public static void ReportScore()
		{
		}
		
		//level conditions:
		
		public static int GetLv(int ex)
		{
			return BuildCfg.FindLeve( ex);
		}
	
		public static int LvExp(int l)
		{
		    // Returns 0 for any level missing from BuildCfg.LevelExp; the ContainsKey check keeps
		    // such levels away from the indexer.
		    int ex=0;
			if(BuildCfg.LevelExp.ContainsKey(l))
			{
				ex=BuildCfg.LevelExp[l];
			}
				
			return ex;
		}

		/// <summary>
		/// Target catch count for a fish type (0 to 8 or 10 to 15) at achievement level 0 to 2; for
		/// example, GetAchvCount(0,1) is 3000. Level 3, type 9, and any other type or level all
		/// give 0, the same value AddFishCount treats as having no threshold.
		/// </summary>
		public static int GetAchvCount(int fishTyp,int achvLevel)
		{
		  int achvCount=0;
		  // Within each type the targets rise with level, such as 200, 3000 and 16000 for type 0;
		  // type 15 has by far the smallest targets, 1, 10 and 300.
		  switch(fishTyp)
		  {
			case 0:
			  switch(achvLevel)
			  {
					case 0:achvCount= 200;
						break;
					case 1:achvCount=3000;
						break;
					case 2:achvCount=16000;
						break;
					case 3:achvCount=0;
						break;
			  }
			  break;
			case 1:
			  switch(achvLevel)
			  {
					case 0:achvCount=100;
						break;
					case 1:achvCount=2000;
						break;
					case 2:achvCount=12000;
						break;
					case 3:achvCount=0;
						break;
			  }	
				break;
			case 2:
			  switch(achvLevel)
			  {
					case 0:achvCount= 80;
						break;
					case 1:achvCount=1500;
						break;
					case 2:achvCount=8000;
						break;
					case 3:achvCount=0;
						break;
			  }
				break;
			case 3:
			  switch(achvLevel)
			  {
					case 0:achvCount=60;
						break;
					case 1:achvCount=1200;
						break;
					case 2:achvCount=6000;
						break;
					case 3:achvCount=0;
						break;
			  }		
				break;
			case 4:
			  switch(achvLevel)
			  {
					case 0:achvCount=100;
						break;
					case 1:achvCount=1800;
						break;
					case 2:achvCount=8000;
						break;
					case 3:achvCount=0;
						break;
			  }
				break;
			case 5:
			  switch(achvLevel)
			  {
					case 0:achvCount= 40;
						break;
					case 1:achvCount= 800;
						break;
					case 2:achvCount=4000;
						break;
					case 3:achvCount=0;
						break;
			  }
				break;
			case 6:
			  switch(achvLevel)
			  {
					case 0:achvCount=  20;
						break;
					case 1:achvCount= 600;
						break;
					case 2:achvCount=3000;
						break;
					case 3:achvCount=0;
						break;
			  }
				break;
			case 7:
			  switch(achvLevel)
			  {
					case 0:achvCount=30;
						break;
					case 1:achvCount=400;
						break;
					case 2:achvCount=1500;
						break;
					case 3:achvCount=0;
						break;
			  }
				break;
			case 8:
			  switch(achvLevel)
			  {
					case 0:achvCount=40;
						break;
					case 1:achvCount=600;
						break;
					case 2:achvCount=3000;
						break;
					case 3:achvCount=0;
						break;
			  }
				break;
			case 10:
			  switch(achvLevel)
			  {
					case 0:achvCount= 30;
						break;
					case 1:achvCount= 600;
						break;
					case 2:achvCount=2000;
						break;
					case 3:achvCount=0;
						break;
			  }
				break;
			case 11:
			  switch(achvLevel)
			  {
					case 0:achvCount= 40;
						break;
					case 1:achvCount=1000;
						break;
					case 2:achvCount=4000;
						break;
					case 3:achvCount=0;
						break;
			  }
				break;
			case 12:
			  switch(achvLevel)
			  {
					case 0:achvCount= 30;
						break;
					case 1:achvCount= 800;
						break;
					case 2:achvCount=3000;
						break;
					case 3:achvCount=0;
						break;
			  }
				break;	
			case 13:
			  switch(achvLevel)
			  {
					case 0:achvCount= 50;
						break;
					case 1:achvCount=1000;
						break;
					case 2:achvCount=4000;
						break;
					case 3:achvCount=0;
						break;
			  }
				break;
			case 14:
			  switch(achvLevel)
			  {
					case 0:achvCount= 60;
						break;
					case 1:achvCount=800;
						break;
					case 2:achvCount=4000;
						break;
					case 3:achvCount=0;
						break;
			  }
				break;
			case 15:
			  switch(achvLevel)
			  {
					case 0:achvCount= 1;
						break;
					case 1:achvCount=10;
						break;
					case 2:achvCount=300;
						break;
					case 3:achvCount=0;
						break;
			  }
				break;
			}
			
		   return achvCount;
		}

	    /// <summary>
	    /// Gold reward for a fish type and achievement level. Only levels 1 to 3 carry rewards, one
	    /// step above the levels 0 to 2 that carry targets in GetAchvCount. Level 0, type 9 and
	    /// unlisted inputs return 0. Example: GetAchvReward(6,3) is 60000, the largest value in the
	    /// table.
	    /// </summary>
	    public static int GetAchvReward(int fishTyp,int achvLevel)
		{
		  int achvReward=0;
		  switch(fishTyp)
		  {
			case 0:
			  switch(achvLevel)
			  {
					case 1:achvReward=500;
						break;
					case 2:achvReward=5000;
						break;
					case 3:achvReward=20000;
						break;
			  }
			  break;
			case 1:
			  switch(achvLevel)
			  {
					case 1:achvReward=300;
						break;
					case 2:achvReward=2000;
						break;
					case 3:achvReward=10000;
						break;
			  }	
				break;
			case 2:
			  switch(achvLevel)
			  {
					case 1:achvReward=400;
						break;
					case 2:achvReward=2500;
						break;
					case 3:achvReward=12000;
						break;
			  }
				break;
			case 3:
			  switch(achvLevel)
			  {
					case 1:achvReward=500;
						break;
					case 2:achvReward=2800;
						break;
					case 3:achvReward=14000;
						break;
			  }		
				break;
			case 4:
			  switch(achvLevel)
			  {
					case 1:achvReward=500;
						break;
					case 2:achvReward=3000;
						break;
					case 3:achvReward=15000;
						break;
			  }
				break;
			case 5:
			  switch(achvLevel)
			  {
					case 1:achvReward=600;
						break;
					case 2:achvReward=4000;
						break;
					case 3:achvReward=16000;
						break;
			  }
				break;
			case 6:
			  switch(achvLevel)
			  {
					case 1:achvReward= 1000;
						break;
					case 2:achvReward= 10000;
						break;
					case 3:achvReward= 60000;
						break;
			  }
				break;
			case 7:
			  switch(achvLevel)
			  {
					case 1:achvReward=300;
						break;
					case 2:achvReward=2500;
						break;
					case 3:achvReward=8000;
						break;
			  }
				break;
			case 8:
			  switch(achvLevel)
			  {
					case 1:achvReward=800;
						break;
					case 2:achvReward=5000;
						break;
					case 3:achvReward=18000;
						break;
			  }
				break;
			case 10:
			  switch(achvLevel)
			  {
					case 1:achvReward= 400;
						break;
					case 2:achvReward= 2000;
						break;
					case 3:achvReward= 8000;
						break;
			  }
				break;
			case 11:
			  switch(achvLevel)
			  {
					case 1:achvReward= 300;
						break;
					case 2:achvReward=2500;
						break;
					case 3:achvReward=10000;
						break;
			  }
				break;
			case 12:
			  switch(achvLevel)
			  {
					case 1:achvReward=500;
						break;
					case 2:achvReward=3000;
						break;
					case 3:achvReward=12000;
						break;
			  }
				break;
			case 13:
			  switch(achvLevel)
			  {
					case 1:achvReward=600;
						break;
					case 2:achvReward=2500;
						break;
					case 3:achvReward=12000;
						break;
			  }
				break;
			case 14:
			  switch(achvLevel)
			  {
					case 1:achvReward=800;
						break;
					case 2:achvReward=5000;
						break;
					case 3:achvReward=20000;
						break;
			  }
				break;
			case 15:
			  switch(achvLevel)
			  {
					case 1:achvReward=500;
						break;
					case 2:achvReward= 3000;
						break;
					case 3:achvReward=50000;
						break;
			  }
				break;
			}
			
		   return achvReward;
		}

		/// <summary>
		/// Records one catch of fishTyp worth gold. The gold is cast to int, truncating toward
		/// zero, so 12.9 adds 12 to goldCount and, further down, to the curPT wang counter. Both
		/// additions happen for any fishTyp, even one the switch below ignores.
		/// </summary>
		public static void AddFishCount(int fishTyp,float gold)
		{
		  //add gold count
          goldCount+=(int)gold;

		  // Type 0 counts into jinyuCount rather than a fishNCount. Type 9 only raises fish9Count,
		  // with no persisted count or achievement check. Types outside 0 to 15 match no case.
		  switch(fishTyp)
		  {
			case 0:
				jinyuCount++;
				// achvCount is declared in this case but scoped to the whole switch block, so
				// later cases assign to it without declaring it, and moving the declaration out of
				// case 0 breaks them. The persisted count is read, incremented and written back
				// under a per-type key.
				int achvCount=DataBinding.GetInt("fishCount0");
				achvCount++;
				DataBinding.SetInt("fishCount0",achvCount);
				// achvCount > nextAchv0-1 is the same as achvCount >= nextAchv0: with nextAchv0 at
				// 200, the catch that takes the count from 199 to 200 passes. This method never
				// changes nextAchv0, so every later catch of this type passes again unless the
				// threshold is reassigned elsewhere.
				if(nextAchv0!=0)if(achvCount>nextAchv0-1)					
				  {
					// The raised level is stored before AchvsManager is looked up. GameObject.Find
					// returns null when no active object has that name, and SendMessage on null
					// then throws after the count and level have already been saved.
					int achv0Level=DataBinding.GetInt("Achv0_s");
					achv0Level++;
					DataBinding.SetInt("Achv0_s",achv0Level);
						// AddAchv receives the fish type as its argument; with the default
						// SendMessage options, Unity logs an error if no component on that object
						// has such a method.
						GameObject.Find("AchvsManager").SendMessage("AddAchv",fishTyp);
					}
					break;
				// Cases 1 to 8 and 10 to 15 repeat case 0 with their own fishCountN and AchvN_s
				// keys and nextAchvN threshold, adding to fishNCount instead of jinyuCount.
				case 1:
					fish1Count++;
						achvCount=DataBinding.GetInt("fishCount1");
						achvCount++;
						DataBinding.SetInt("fishCount1",achvCount);
						if(nextAchv1!=0)if(achvCount>nextAchv1-1)
								{
							int achv1Level=DataBinding.GetInt("Achv1_s");
							achv1Level++;
							DataBinding.SetInt("Achv1_s",achv1Level);
							GameObject.Find("AchvsManager").SendMessage("AddAchv",fishTyp);
								}
							break;
				case 2:
						fish2Count++;
							achvCount=DataBinding.GetInt("fishCount2");
							achvCount++;
							DataBinding.SetInt("fishCount2",achvCount);
							if(nextAchv2!=0)if(achvCount>nextAchv2-1)
									{
							 		 int achv2Level=DataBinding.GetInt("Achv2_s");
						            	 achv2Level++;
							  		 DataBinding.SetInt("Achv2_s",achv2Level);
									 GameObject.Find("AchvsManager").SendMessage("AddAchv",fishTyp);
									}
									break;
				case 3:
					   fish3Count++;
							achvCount=DataBinding.GetInt("fishCount3");
							achvCount++;
							DataBinding.SetInt("fishCount3",achvCount);
							if(nextAchv3!=0)if(achvCount>nextAchv3-1)
									{
							 		 int achv3Level=DataBinding.GetInt("Achv3_s");
						            	 achv3Level++;
							  		 DataBinding.SetInt("Achv3_s",achv3Level);
									 GameObject.Find("AchvsManager").SendMessage("AddAchv",fishTyp);
									}
									break;							
				case 4:
					   fish4Count++;
							achvCount=DataBinding.GetInt("fishCount4");
							achvCount++;
							DataBinding.SetInt("fishCount4",achvCount);
							if(nextAchv4!=0)if(achvCount>nextAchv4-1)
									{
							 		 int achv4Level=DataBinding.GetInt("Achv4_s");
						            	 achv4Level++;
							  		 DataBinding.SetInt("Achv4_s",achv4Level);
									 GameObject.Find("AchvsManager").SendMessage("AddAchv",fishTyp);
									}
									break;
				case 5:
					   fish5Count++;
							achvCount=DataBinding.GetInt("fishCount5");
							achvCount++;
							DataBinding.SetInt("fishCount5",achvCount);
							if(nextAchv5!=0)if(achvCount>nextAchv5-1)
									{
							 		 int achv5Level=DataBinding.GetInt("Achv5_s");
						            	 achv5Level++;
							  		 DataBinding.SetInt("Achv5_s",achv5Level);
									 GameObject.Find("AchvsManager").SendMessage("AddAchv",fishTyp);
									}
									break;
				case 6:
					   fish6Count++;
							achvCount=DataBinding.GetInt("fishCount6");
							achvCount++;
							DataBinding.SetInt("fishCount6",achvCount);
							if(nextAchv6!=0)if(achvCount>nextAchv6-1)
									{
							 		 int achv6Level=DataBinding.GetInt("Achv6_s");
						            	 achv6Level++;
							  		 DataBinding.SetInt("Achv6_s",achv6Level);
									 GameObject.Find("AchvsManager").SendMessage("AddAchv",fishTyp);
									}
									break;
				case 7:
					   fish7Count++;
							achvCount=DataBinding.GetInt("fishCount7");
							achvCount++;
							DataBinding.SetInt("fishCount7",achvCount);
							if(nextAchv7!=0)if(achvCount>nextAchv7-1)
									{
							 		 int achv7Level=DataBinding.GetInt("Achv7_s");
						            	 achv7Level++;
							  		 DataBinding.SetInt("Achv7_s",achv7Level);
									 GameObject.Find("AchvsManager").SendMessage("AddAchv",fishTyp);
									}
									break;
				case 8:
					   fish8Count++;
							achvCount=DataBinding.GetInt("fishCount8");
							achvCount++;
							DataBinding.SetInt("fishCount8",achvCount);
							if(nextAchv8!=0)if(achvCount>nextAchv8-1)
									{
							 		 int achv8Level=DataBinding.GetInt("Achv8_s");
						            	 achv8Level++;
							  		 DataBinding.SetInt("Achv8_s",achv8Level);
									 GameObject.Find("AchvsManager").SendMessage("AddAchv",fishTyp);
									}
									break;
				case 9:
					   fish9Count++;
							 break;
				case 10:
					   fish10Count++;
							achvCount=DataBinding.GetInt("fishCount10");
							achvCount++;
							DataBinding.SetInt("fishCount10",achvCount);
							
							if(nextAchv10!=0)if(achvCount>nextAchv10-1)
									{
							 		 int achv10Level=DataBinding.GetInt("Achv10_s");
						            	 achv10Level++;
							  		 DataBinding.SetInt("Achv10_s",achv10Level);
									 GameObject.Find("AchvsManager").SendMessage("AddAchv",fishTyp);
									}
									break;
				case 11:
					   fish11Count++;
							achvCount=DataBinding.GetInt("fishCount11");
							achvCount++;
							DataBinding.SetInt("fishCount11",achvCount);
							if(nextAchv11!=0)if(achvCount>nextAchv11-1)
									{
							 		 int achv11Level=DataBinding.GetInt("Achv11_s");
						            	 achv11Level++;
							  		 DataBinding.SetInt("Achv11_s",achv11Level);
									 GameObject.Find("AchvsManager").SendMessage("AddAchv",fishTyp);
									}
									break;
				case 12:
					   fish12Count++;
							achvCount=DataBinding.GetInt("fishCount12");
							achvCount++;
							DataBinding.SetInt("fishCount12",achvCount);
							if(nextAchv12!=0)if(achvCount>nextAchv12-1)
									{
							 		 int achv12Level=DataBinding.GetInt("Achv12_s");
						            	 achv12Level++;
							  		 DataBinding.SetInt("Achv12_s",achv12Level);
									 GameObject.Find("AchvsManager").SendMessage("AddAchv",fishTyp);
									}
									break;
				case 13:
					   fish13Count++;
							achvCount=DataBinding.GetInt("fishCount13");
							achvCount++;
							DataBinding.SetInt("fishCount13",achvCount);
							if(nextAchv13!=0)if(achvCount>nextAchv13-1)
									{
							 		 int achv13Level=DataBinding.GetInt("Achv13_s");
						            	 achv13Level++;
							  		 DataBinding.SetInt("Achv13_s",achv13Level);
									 GameObject.Find("AchvsManager").SendMessage("AddAchv",fishTyp);
									}
									break;
				case 14:
					   fish14Count++;
							achvCount=DataBinding.GetInt("fishCount14");
							achvCount++;
							DataBinding.SetInt("fishCount14",achvCount);
							if(nextAchv14!=0)if(achvCount>nextAchv14-1)
									{
							 		 int achv14Level=DataBinding.GetInt("Achv14_s");
						            	 achv14Level++;
							  		 DataBinding.SetInt("Achv14_s",achv14Level);
									 GameObject.Find("AchvsManager").SendMessage("AddAchv",fishTyp);
									}
									break;
				case 15:
					   fish15Count++;
							achvCount=DataBinding.GetInt("fishCount15");
							achvCount++;
							DataBinding.SetInt("fishCount15",achvCount);
							if(nextAchv15!=0)if(achvCount>nextAchv15-1)
									{
							 		 int achv15Level=DataBinding.GetInt("Achv15_s");
						            	 achv15Level++;
							  		 DataBinding.SetInt("Achv15_s",achv15Level);
									 GameObject.Find("AchvsManager").SendMessage("AddAchv",fishTyp);
									}
									break;
				}
				
                // Example: curPT 2 and gold 35.7 add 35 to wang3Count.
                switch(curPT)
				{
				case 	0:
					wang1Count+=(int)gold;
				  	      break;
				case 1:
					wang2Count+=(int)gold;
					break;
				case 2:
					wang3Count+=(int)gold;
					break;
				case 3:
					wang4Count+=(int)gold;
					break;
				case 4:
					wang5Count+=(int)gold;
					break;
				case 5:
					wang6Count+=(int)gold;
					break;
				case 6:
					wang7Count+=(int)gold;
					break;
				}
		}
	}
