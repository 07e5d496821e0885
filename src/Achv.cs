/*
 * Shows one achievement row. It reads stars earned (Achv{achvTyp}_s), stars claimed
 * (Achv{achvTyp}_g) and the fish count from DataBinding keys built from achvTyp. It displays
 * progress toward the PublicData target for that type and treats three stars as finished. When
 * claimed lags behind earned, it shows the claim button, sums the reward for each unclaimed star
 * and messages AchvsManager to count and re-sort the row. GetAward saves claimed as equal to
 * earned and pays out through three chained gold spawns.
 */
using UnityEngine;
using System.Collections;

public class Achv : MonoBehaviour {
	
	public int achvTyp;
	
	[SerializeField]
	private GameObject achvStar;
	[SerializeField]
	public GameObject getButton;
	[SerializeField]
	private UILabel awardL;
	[SerializeField]
	private UILabel curCountL;
	[SerializeField]
	private UILabel targetCountL;
	[SerializeField]
	private UISlider progress;
	[SerializeField]
	private GameObject progressBar;
	[SerializeField]
	private GameObject awards;
	/// <summary>
	/// Stars earned. Refresh reloads it from storage, and a value of 3 counts as complete.
	/// </summary>
	private int curSNum;
	private int curFishCount;
	private int nextFishCount;
	/// <summary>
	/// Stars already claimed. GetAward raises it to match curSNum.
	/// </summary>
	private int curGNum;
	/// <summary>
	/// Sum of the rewards for unclaimed stars. Refresh computes it and GetAward pays it out.
	/// </summary>
	private int awardNum;
	/// <summary>
	/// Holds the payout after GetAward clears awardNum, so LinJinbi3 still has the amount when it
	/// runs 0.2 s later.
	/// </summary>
	private int linNum;
	/// <summary>
	/// Found by name in Awake, so an object named AchvsManager must exist when this row wakes.
	/// </summary>
	private GameObject AchvM;
	
	public bool Test;
	/// <summary>
	/// True only until the first Refresh finishes. AddMess is therefore sent once, on first load,
	/// and later refreshes do not add to the manager's count again.
	/// </summary>
	private bool isIni=true;
	
	void Start () {
		// The first Refresh is deferred by 0.1 s. That call is the only one made while isIni is
		// still true.
		Invoke("Refresh",0.1f);
	}
	
	void Awake () {
		AchvM=GameObject.Find("AchvsManager");
	}
	
	void Update () {
	
	}

	void Refresh(){
		curSNum=DataBinding.GetInt("Achv"+achvTyp+"_s");
		curGNum=DataBinding.GetInt("Achv"+achvTyp+"_g");
		achvStar.SendMessage("SetStar",curSNum);
		// Everything is earned and claimed, so the progress bar, reward and button are all hidden.
		if(curSNum==3&&curGNum==3){
			NGUITools.SetActive(progressBar, false);
			NGUITools.SetActive(awards, false);
			NGUITools.SetActive(getButton, false);
		}
		else{
			// All stars are earned but some are unclaimed. No progress is left to show, but the
			// claim branch below still runs.
			if(curSNum==3){
				NGUITools.SetActive(progressBar, false);
			}
			else{
				curFishCount=DataBinding.GetInt("fishCount"+achvTyp);	
				curCountL.text=curFishCount.ToString();
				// Each handled achvTyp has its own PublicData target. A type with no case leaves
				// nextFishCount and the target label unchanged.
				switch(achvTyp){
					case 0:
						nextFishCount=PublicData.nextAchv0;
						targetCountL.text=PublicData.nextAchv0.ToString();
						break;
					case 1:
						nextFishCount=PublicData.nextAchv1;
						targetCountL.text=PublicData.nextAchv1.ToString();
						break;
					case 2:
						nextFishCount=PublicData.nextAchv2;
						targetCountL.text=PublicData.nextAchv2.ToString();
						break;
					case 3:
						nextFishCount=PublicData.nextAchv3;
						targetCountL.text=PublicData.nextAchv3.ToString();
						break;
					case 4:
						nextFishCount=PublicData.nextAchv4;
						targetCountL.text=PublicData.nextAchv4.ToString();
						break;
					case 5:
						nextFishCount=PublicData.nextAchv5;
						targetCountL.text=PublicData.nextAchv5.ToString();
						break;
					case 6:
						nextFishCount=PublicData.nextAchv6;
						targetCountL.text=PublicData.nextAchv6.ToString();
						break;
					case 7:
						nextFishCount=PublicData.nextAchv7;
						targetCountL.text=PublicData.nextAchv7.ToString();
						break;
					case 8:
						nextFishCount=PublicData.nextAchv8;
						targetCountL.text=PublicData.nextAchv8.ToString();
						break;
					case 10:
						nextFishCount=PublicData.nextAchv10;
						targetCountL.text=PublicData.nextAchv10.ToString();
						break;
					case 11:
						nextFishCount=PublicData.nextAchv11;
						targetCountL.text=PublicData.nextAchv11.ToString();
						break;
					case 12:
						nextFishCount=PublicData.nextAchv12;
						targetCountL.text=PublicData.nextAchv12.ToString();
						break;
					case 13:
						nextFishCount=PublicData.nextAchv13;
						targetCountL.text=PublicData.nextAchv13.ToString();
						break;
					case 14:
						nextFishCount=PublicData.nextAchv14;
						targetCountL.text=PublicData.nextAchv14.ToString();
						break;
					case 15:
						nextFishCount=PublicData.nextAchv15;
						targetCountL.text=PublicData.nextAchv15.ToString();
						break;
				}
				// Both values are cast to float so the ratio keeps its fraction. For example, 30
				// fish toward a target of 120 gives 0.25.
				progress.sliderValue=(float)curFishCount/(float)nextFishCount;	
			}
			if(curGNum<curSNum){
				NGUITools.SetActive(getButton, true);
				StartCoroutine("RandomTimetoSortItem");
				awardNum=0;
				// Adds the reward of each earned-but-unclaimed star, from the highest down. For
				// example, 3 earned and 1 claimed gives Coln 2, which sums GetAchvReward(type,3)
				// and GetAchvReward(type,2).
				int Coln=curSNum-curGNum;
				for (int i =0; i<Coln; i++){
					awardNum+=PublicData.GetAchvReward(achvTyp,curSNum-i);
				}
				awardL.text=awardNum.ToString();
				if(isIni){
					AchvM.SendMessage("AddMess");
				}
			}
			else{
				NGUITools.SetActive(getButton, false);			
				// There is nothing to claim, so the label previews the reward of the next star,
				// curSNum+1.
				awardL.text=PublicData.GetAchvReward(achvTyp,curSNum+1).ToString();		
			}
		}
		isIni=false;
	}

	/// <summary>
	/// Waits a random 0.1 to 0.5 s, then asks the manager to sort, passing this row's GameObject.
	/// </summary>
	System.Collections.IEnumerator RandomTimetoSortItem(){
		yield return new WaitForSeconds(Random.Range (0.1f, 0.5f));
		AchvM.SendMessage("SortItem",gameObject);
	}
	
	/// <summary>
	/// Updates only the count label, not the slider, and only while fewer than three stars are
	/// earned.
	/// </summary>
	void RefreshL(){
		if(curSNum<3){
			curFishCount=DataBinding.GetInt("fishCount"+achvTyp);			
			curCountL.text=curFishCount.ToString();	
		}		
	}
	
	/// <summary>
	/// Marks every earned star as claimed and saves that. The total from the last Refresh moves
	/// into linNum before awardNum is cleared. The coin chain then starts, and the manager's
	/// message count is decremented.
	/// </summary>
	void GetAward(){
		NGUITools.SetActive(getButton, false);
		curGNum=curSNum;
		DataBinding.SetInt("Achv"+achvTyp+"_g",curGNum);
		if(curSNum==3){
			NGUITools.SetActive(progressBar, false);			
			NGUITools.SetActive(awards, false);
		}
		else{
			// With stars still to earn, the label switches to the next star's reward.
			awardL.text=PublicData.GetAchvReward(achvTyp,curSNum+1).ToString();		
		}
		linNum=awardNum;
		awardNum=0;
		LinJinbi1();
		AchvM.SendMessage("MinusMess");
	}
	
	/// <summary>
	/// First of three spawns chained by Invoke at 0.1 s intervals. The first two gold objects
	/// receive SetGold 0.4, and the third receives the whole reward held in linNum.
	/// </summary>
	void LinJinbi1(){
		GameObject goldObj =(GameObject)Instantiate(Resources.Load("gold"),getButton.transform.position, Quaternion.identity);
		goldObj.SendMessage("SetGold",0.4f);
		Invoke("LinJinbi2",0.1f);	
	}
	
	void LinJinbi2(){
		GameObject goldObj =(GameObject)Instantiate(Resources.Load("gold"),getButton.transform.position, Quaternion.identity);
		goldObj.SendMessage("SetGold",0.4f);
		Invoke("LinJinbi3",0.1f);	
	}
	
	void LinJinbi3(){
		GameObject goldObj =(GameObject)Instantiate(Resources.Load("gold"),getButton.transform.position, Quaternion.identity);
		goldObj.SendMessage("SetGold",(float)linNum);
	}
	
}
