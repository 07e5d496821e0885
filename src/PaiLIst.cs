/*
 * Keeps the list of unlocked launcher types and lets the player step through them. SortPai builds
 * pList from type 0 plus each saved flag "pai2".."pai7" equal to 1, shows each unlocked icon and
 * resets the selection to type 0. MoveForward and MoveBack change curPaiIndex, slide this grid 200
 * units per step with iTween and pass the chosen type, kept in PublicData.curPT, to both SetPai
 * here and _netC.SetPai. SetPai shows one of p1..p8 and sets the shot price; SuperNet switches to
 * type 7 and ResetNet returns to the selected type.
 */
using UnityEngine;

public class PaiLIst : MonoBehaviour {

	[SerializeField]
	private GameObject p1;
	[SerializeField]
	private GameObject p2;
	[SerializeField]
	private GameObject p3;
	[SerializeField]
	private GameObject p4;
	[SerializeField]
	private GameObject p5;
	[SerializeField]
	private GameObject p6;
	[SerializeField]
	private GameObject p7;
	[SerializeField]
	private GameObject p8;

	[SerializeField]
	private GameObject pIcon2;
	[SerializeField]
	private GameObject pIcon3;
	[SerializeField]
	private GameObject pIcon4;
	[SerializeField]
	private GameObject pIcon5;
	[SerializeField]
	private GameObject pIcon6;
	[SerializeField]
	private GameObject pIcon7;
	
	[SerializeField]
	private netControl _netC;

	[SerializeField]
	private UILabel paiPriceL;

	[SerializeField]
	private ParticleEmitter huan;

	private float moveDis;
	
	private float disLimit=20f;
	
	/// <summary>
	/// Position in pList of the current selection; curPaiNum is the number of entries in pList, so
	/// valid indices run from 0 to curPaiNum-1.
	/// </summary>
	private int curPaiIndex;
	/// <summary>
	/// Type numbers in display order; entry 0 is always type 0, and saved flag "pai"+i adds type
	/// i-1.
	/// </summary>
	private BetterList<int> pList=new BetterList<int>();
	
	private int curPaiNum=1;
	
	
	void Start()
	{
		// Scales the 20-unit limit with screen width, for example 20 at 1200 pixels wide and 40 at
		// 2400.
		disLimit*=Screen.width/1200f;
		SortPai();
	}
	
	/// <summary>
	/// Rebuilds the list from saved flags. For example, with only "pai3" and "pai5" set to 1, pList
	/// becomes [0,2,4], curPaiNum becomes 3, and pIcon3 and pIcon5 are shown. Icons that are
	/// already shown are not hidden here.
	/// </summary>
	void SortPai()
	{
		PublicData.curPT=0;
		
		curPaiIndex=0;
		curPaiNum=1;
		pList.Clear();
		pList.Add(0);
		

		for(int i=2;i<8;i++)
		{
			if(DataBinding.GetInt ("pai"+i)==1)
			{
				pList.Add(i-1);
				EnablePIcon(i);
				
				curPaiNum++;
			}
		}
		
		// The grid is repositioned after the icons are enabled so the newly shown ones are laid
		// out, then the row is snapped back to the first slot.
		gameObject.GetComponent<UIGrid>().Reposition();
		
		transform.localPosition=new Vector3(0,0,-70);
	
		SetPai(PublicData.curPT);
	
		_netC.SetPai(PublicData.curPT);
	}

	/// <summary>
	/// Shows the icon for flag number p; values outside 2..7 do nothing.
	/// </summary>
	void EnablePIcon(int p)
	{
		switch(p)
		{
			case 2:
				NGUITools.SetActive(pIcon2,true);
				break;
				
			case 3:
				NGUITools.SetActive(pIcon3,true);
				break;

			case 4:
				NGUITools.SetActive(pIcon4,true);
				break;

			case 5:
				NGUITools.SetActive(pIcon5,true);
				break;

			case 6:
				NGUITools.SetActive(pIcon6,true);
				break;

			case 7:
				NGUITools.SetActive(pIcon7,true);
				break;
				
			default:
				break;
		}
	}
	
	/// <summary>
	/// Does nothing while _netC.isFlip is true. Past the last entry, it either opens the gift UI
	/// and stays on the last entry, when NetGiftMgr reports that not all nets are used, or wraps to
	/// entry 0. For example, moving from index 1 to 2 tweens the local x to -400 over 0.3 seconds.
	/// </summary>
	void MoveForward()
	{	
		if(!_netC.isFlip)
		{
			curPaiIndex++;
		
			if(curPaiIndex<curPaiNum)
			{
				PublicData.curPT=pList[curPaiIndex];
				iTween.MoveTo(gameObject,iTween.Hash("x",-200*curPaiIndex,"y",0,"z",-70,"time",0.3f,"islocal",true));
			
				SetPai(PublicData.curPT);
	
				_netC.SetPai(PublicData.curPT);
			}
			else if(!NetGiftMgr.Instance.IsNetIfUseAll()){
				NetGiftMgr.Instance.ShowNetGiftUi();
				curPaiIndex=curPaiNum-1;
			}
			else
			{
				curPaiIndex=0;
			
				PublicData.curPT=0;
				iTween.MoveTo(gameObject,iTween.Hash("x",-200*curPaiIndex,"y",0,"z",-70,"time",0.3f,"islocal",true));
			
				SetPai(PublicData.curPT);
	
				_netC.SetPai(PublicData.curPT);
			}
		}
	}
	
	
	/// <summary>
	/// Mirrors MoveForward. Before entry 0, it either opens the gift UI and stays at 0 or wraps to
	/// the last entry, curPaiNum-1.
	/// </summary>
	void MoveBack()
	{
		if(!_netC.isFlip)
		{
			curPaiIndex--;
		
			if(curPaiIndex>-1)
			{
				PublicData.curPT=pList[curPaiIndex];
				iTween.MoveTo(gameObject,iTween.Hash("x",-200*curPaiIndex,"y",0,"z",-70,"time",0.3f,"islocal",true));
			
				SetPai(PublicData.curPT);
	
				_netC.SetPai(PublicData.curPT);
			}
			else if(!NetGiftMgr.Instance.IsNetIfUseAll()){
				NetGiftMgr.Instance.ShowNetGiftUi();
				curPaiIndex=0;
			}
			else
			{
				curPaiIndex=curPaiNum-1;
			
				PublicData.curPT=pList[curPaiIndex];
				iTween.MoveTo(gameObject,iTween.Hash("x",-200*curPaiIndex,"y",0,"z",-70,"time",0.3f,"islocal",true));
			
				SetPai(PublicData.curPT);
	
				_netC.SetPai(PublicData.curPT);
			}
		}
	}
	
	/// <summary>
	/// Shows the model for type t and sets PublicData.paiPrice. The label shows multiplier × price
	/// × Sence_NetGoldCostAddtive, for example 2 × 35 × 1 = 70 for type 1. Type 7 changes only the
	/// models and leaves price and label as they were. Any other value outside 0..7 shows p1 with
	/// price 8 and leaves out the additive factor.
	/// </summary>
	void SetPai(int t)
	{
		switch(t)
		{
			case 0:
				p2.SetActive(false);
				p3.SetActive(false);
				p4.SetActive(false);
				p5.SetActive(false);
				p6.SetActive(false);
				p7.SetActive(false);
				p8.SetActive(false);
				p1.SetActive(true);
				
				PublicData.paiPrice=25;
			
				paiPriceL.text=(PublicData.multiplier*PublicData.paiPrice*PublicData.Sence_NetGoldCostAddtive).ToString();
				break;
				
			case 1:
				p1.SetActive(false);
				p3.SetActive(false);
				p4.SetActive(false);
				p5.SetActive(false);
				p6.SetActive(false);
				p7.SetActive(false);
				p8.SetActive(false);
				p2.SetActive(true);
				
				PublicData.paiPrice=35;
			
				paiPriceL.text=(PublicData.multiplier*PublicData.paiPrice*PublicData.Sence_NetGoldCostAddtive).ToString();
				break;
				
			case 2:
				p1.SetActive(false);
				p2.SetActive(false);
				p4.SetActive(false);
				p5.SetActive(false);
				p6.SetActive(false);
				p7.SetActive(false);
				p8.SetActive(false);
				p3.SetActive(true);
					
				PublicData.paiPrice=38;
			
				paiPriceL.text=(PublicData.multiplier*PublicData.paiPrice*PublicData.Sence_NetGoldCostAddtive).ToString();
				break;
				
			case 3:
				p1.SetActive(false);
				p2.SetActive(false);
				p3.SetActive(false);
				p5.SetActive(false);
				p6.SetActive(false);
				p7.SetActive(false);
				p8.SetActive(false);
				p4.SetActive(true);
				
				PublicData.paiPrice=41;
			
				paiPriceL.text=(PublicData.multiplier*PublicData.paiPrice*PublicData.Sence_NetGoldCostAddtive).ToString();
				break;
				
			case 4:
				p1.SetActive(false);
				p2.SetActive(false);
				p3.SetActive(false);
				p4.SetActive(false);
				p6.SetActive(false);
				p7.SetActive(false);
				p8.SetActive(false);
				p5.SetActive(true);
					
				PublicData.paiPrice=44;
			
				paiPriceL.text=(PublicData.multiplier*PublicData.paiPrice*PublicData.Sence_NetGoldCostAddtive).ToString();
				break;
				
			case 5:
				p1.SetActive(false);
				p2.SetActive(false);
				p3.SetActive(false);
				p4.SetActive(false);
				p5.SetActive(false);
				p7.SetActive(false);
				p8.SetActive(false);
				p6.SetActive(true);
				
				PublicData.paiPrice=47;
			
				paiPriceL.text=(PublicData.multiplier*PublicData.paiPrice*PublicData.Sence_NetGoldCostAddtive).ToString();
				break;
				
			case 6:
				p1.SetActive(false);
				p2.SetActive(false);
				p3.SetActive(false);
				p4.SetActive(false);
				p5.SetActive(false);
				p6.SetActive(false);
				p8.SetActive(false);
				p7.SetActive(true);
				
				PublicData.paiPrice=50;
			
				paiPriceL.text=(PublicData.multiplier*PublicData.paiPrice*PublicData.Sence_NetGoldCostAddtive).ToString();
				break;
				
			case 7:
				p1.SetActive(false);
				p2.SetActive(false);
				p3.SetActive(false);
				p4.SetActive(false);
				p5.SetActive(false);
				p6.SetActive(false);
				p7.SetActive(false);
				p8.SetActive(true);
				break;
				
			default:
				p2.SetActive(false);
				p3.SetActive(false);
				p4.SetActive(false);
				p5.SetActive(false);
				p6.SetActive(false);
				p7.SetActive(false);
				p8.SetActive(false);
				p1.SetActive(true);
				
				PublicData.paiPrice=8;
			
				paiPriceL.text=(PublicData.multiplier*PublicData.paiPrice).ToString();
				break;
				
		}
	}
	
	/// <summary>
	/// Switches both this display and _netC to type 7 without touching PublicData.curPT or
	/// curPaiIndex, so ResetNet can return to the selected type.
	/// </summary>
	void SuperNet()
	{
		SetPai(7);
		_netC.SetPai(7);
		
		huan.Emit();
	}
	
	void CloseSuperEffect()
	{
	}
	
	void ResetNet()
	{
		SetPai(PublicData.curPT);
		_netC.SetPai(PublicData.curPT);
	}

}
