/*
 * Fills a ten-bar reward gauge over time and pays it out as gold. While PublicData.isGameSus is
 * false, Update counts tiaoTime down and adds one bar every 45 seconds until all ten show.
 * SetTiaoNum draws the first n bars opaque and, at ten, starts the label and optional alpha
 * tweens. LinQu empties the gauge, stops those tweens and spawns three gold prefabs 0.1 seconds
 * apart through the LinJinbi chain.
 */
using UnityEngine;

public class Lin : MonoBehaviour {

	[SerializeField] UISprite tiao1;
	[SerializeField] UISprite tiao2;
	[SerializeField] UISprite tiao3;
	[SerializeField] UISprite tiao4;
	[SerializeField] UISprite tiao5;
	[SerializeField] UISprite tiao6;
	[SerializeField] UISprite tiao7;
	[SerializeField] UISprite tiao8;
	[SerializeField] UISprite tiao9;
	[SerializeField] UISprite tiao10;
	[SerializeField] UILabel titleCn;
	[SerializeField] UILabel titleEn;
	[SerializeField] TweenScale lableTw;
	/// <summary>
	/// Seconds left until the next bar. It resets to 45 after each bar but not in LinQu, so a
	/// partial countdown carries over after a payout.
	/// </summary>
	float tiaoTime = 45;
	int curTiaoNum;
	/// <summary>
	/// Bar count captured at payout, read by LinJinbi3 when the last gold spawns.
	/// </summary>
	int linNum;
	bool isChina;
	[SerializeField] TweenAlpha TsTweenAlpha;
	void Start () {
		titleCn.gameObject.SetActive(false);
		titleEn.gameObject.SetActive(false);
		
		
		
		
		isChina = true;
		// curTiaoNum starts at 0, so every bar begins hidden.
		SetTiaoNum (curTiaoNum);


		// The alpha tween is optional; each use checks for it first.
		if (TsTweenAlpha) {
			TsTweenAlpha.alpha=0;
			TsTweenAlpha.enabled=false;
		}
	}
	
	void Update () {
		if (!PublicData.isGameSus) {
			// At ten bars the countdown stops, leaving tiaoTime at 45 for after the next payout.
			if (curTiaoNum < 10) {
				if(tiaoTime>0){
					tiaoTime -= Time.deltaTime;
				}
				else{
					curTiaoNum++;
					if (curTiaoNum > 10) {
						curTiaoNum = 10;
					}
					SetTiaoNum(curTiaoNum);
					tiaoTime = 45;
				}
			}
		}
	}

	void LinQu(){
		// Nothing happens with an empty gauge. The count is saved before zeroing so the reward can
		// still use it.
		if (curTiaoNum > 0) {
			linNum = curTiaoNum;
			curTiaoNum = 0;
			SetTiaoNum(curTiaoNum);
			lableTw.enabled=false;
			if(TsTweenAlpha)
			{
				TsTweenAlpha.enabled=false;
				TsTweenAlpha.alpha=0;
			}
			LinJinbi1();
		}
	}

	void LinJinbi1(){
		// Each gold object gets its amount through a SetGold message. The first two get 0.4 and
		// schedule the next spawn after 0.1 seconds.
		GameObject goldObj = (GameObject)Instantiate (Resources.Load("gold"),transform.position,Quaternion.identity);
		goldObj.SendMessage ("SetGold", 0.4f);
		Invoke ("LinJinbi2", 0.1f);
	}
	void LinJinbi2(){
		GameObject goldObj = (GameObject)Instantiate (Resources.Load("gold"),transform.position,Quaternion.identity);
		goldObj.SendMessage ("SetGold", 0.4f);
		Invoke ("LinJinbi3", 0.1f);
	}
	void LinJinbi3(){
		GameObject goldObj = (GameObject)Instantiate (Resources.Load("gold"),transform.position,Quaternion.identity);
		// For example, paying out 7 bars sends 70 to this third gold object.
		goldObj.SendMessage ("SetGold", (float)(linNum * 10));
	}


	/// <summary>
	/// Bars 1 to n get alpha 1 and the rest 0; n outside 0 to 10 changes nothing. Only case 10
	/// starts the tweens, and LinQu stops them.
	/// </summary>
	void SetTiaoNum(int n){
		switch (n) {
		case 0:
			tiao1.alpha=0;
			tiao2.alpha=0;
			tiao3.alpha=0;
			tiao4.alpha=0;
			tiao5.alpha=0;
			tiao6.alpha=0;
			tiao7.alpha=0;
			tiao8.alpha=0;
			tiao9.alpha=0;
			tiao10.alpha=0;
			break;
		case 1:
			tiao1.alpha=1;
			tiao2.alpha=0;
			tiao3.alpha=0;
			tiao4.alpha=0;
			tiao5.alpha=0;
			tiao6.alpha=0;
			tiao7.alpha=0;
			tiao8.alpha=0;
			tiao9.alpha=0;
			tiao10.alpha=0;
			break;
		case 2:
			tiao1.alpha=1;
			tiao2.alpha=1;
			tiao3.alpha=0;
			tiao4.alpha=0;
			tiao5.alpha=0;
			tiao6.alpha=0;
			tiao7.alpha=0;
			tiao8.alpha=0;
			tiao9.alpha=0;
			tiao10.alpha=0;
			break;
		case 3:
			tiao1.alpha=1;
			tiao2.alpha=1;
			tiao3.alpha=1;
			tiao4.alpha=0;
			tiao5.alpha=0;
			tiao6.alpha=0;
			tiao7.alpha=0;
			tiao8.alpha=0;
			tiao9.alpha=0;
			tiao10.alpha=0;
			break;
		case 4:
			tiao1.alpha=1;
			tiao2.alpha=1;
			tiao3.alpha=1;
			tiao4.alpha=1;
			tiao5.alpha=0;
			tiao6.alpha=0;
			tiao7.alpha=0;
			tiao8.alpha=0;
			tiao9.alpha=0;
			tiao10.alpha=0;
			break;
		case 5:
			tiao1.alpha=1;
			tiao2.alpha=1;
			tiao3.alpha=1;
			tiao4.alpha=1;
			tiao5.alpha=1;
			tiao6.alpha=0;
			tiao7.alpha=0;
			tiao8.alpha=0;
			tiao9.alpha=0;
			tiao10.alpha=0;
			break;
		case 6:
			tiao1.alpha=1;
			tiao2.alpha=1;
			tiao3.alpha=1;
			tiao4.alpha=1;
			tiao5.alpha=1;
			tiao6.alpha=1;
			tiao7.alpha=0;
			tiao8.alpha=0;
			tiao9.alpha=0;
			tiao10.alpha=0;
			break;
		case 7:
			tiao1.alpha=1;
			tiao2.alpha=1;
			tiao3.alpha=1;
			tiao4.alpha=1;
			tiao5.alpha=1;
			tiao6.alpha=1;
			tiao7.alpha=1;
			tiao8.alpha=0;
			tiao9.alpha=0;
			tiao10.alpha=0;
			break;
		case 8:
			tiao1.alpha=1;
			tiao2.alpha=1;
			tiao3.alpha=1;
			tiao4.alpha=1;
			tiao5.alpha=1;
			tiao6.alpha=1;
			tiao7.alpha=1;
			tiao8.alpha=1;
			tiao9.alpha=0;
			tiao10.alpha=0;
			break;
		case 9:
			tiao1.alpha=1;
			tiao2.alpha=1;
			tiao3.alpha=1;
			tiao4.alpha=1;
			tiao5.alpha=1;
			tiao6.alpha=1;
			tiao7.alpha=1;
			tiao8.alpha=1;
			tiao9.alpha=1;
			tiao10.alpha=0;
			break;
		case 10:
			tiao1.alpha=1;
			tiao2.alpha=1;
			tiao3.alpha=1;
			tiao4.alpha=1;
			tiao5.alpha=1;
			tiao6.alpha=1;
			tiao7.alpha=1;
			tiao8.alpha=1;
			tiao9.alpha=1;
			tiao10.alpha=1;
			lableTw.enabled=true;
			if(TsTweenAlpha){
				TsTweenAlpha.enabled=true;
			}
			break;
		default:
			break;

		}
	}

}
