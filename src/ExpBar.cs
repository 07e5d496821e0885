/*
 * Shows the player's level and progress toward the next level, and applies experience and level-up
 * rewards. Start and AddExp derive the same three values from the stored exp: the level from
 * PublicData.GetLv, the exp earned inside that level, and that level's size. AddExp receives
 * experience by message from caught fish. On crossing the level boundary it spawns effects, shows
 * the hint and adds the level's gold reward.
 */
using UnityEngine;
using System.Collections;

public class ExpBar : MonoBehaviour
{

    [SerializeField]
    private UISlider expSlider;
    [SerializeField]
    private GameObject expLabel;
    [SerializeField]
    private UISlider superNetSlider;
    [SerializeField]
    private UILabel ExpPercentLable;
    private int curL;
    private float exEx;
    private float lvEx;

    void Start()
    {
        curL = PublicData.GetLv(DataBinding.GetInt("exp"));
        // Example: if LvExp(curL-1) is 100, LvExp(curL) is 300 and exp is 150, then exEx is 50 and
        // lvEx is 200, so the slider reads 0.25 and the label 25%.
        exEx = DataBinding.GetInt("exp") - PublicData.LvExp(curL - 1);
        lvEx = PublicData.LvExp(curL) - PublicData.LvExp(curL - 1);
        expLabel.GetComponent<UILabel>().text = "Lv" + curL.ToString();
        expSlider.sliderValue = exEx / lvEx;
        ExpPercentLable.text = ((int)(expSlider.sliderValue * 100)).ToString() + "%";
        Debug.LogError("CurLevel =" + curL + "----exEx=" + exEx + "-----lvEx = " + lvEx);
    }

    void AddExp(float e)
    {
        int exp = DataBinding.GetInt("exp");
        exp+= (int)e;
        DataBinding.SetInt("exp",exp);
        // Here exEx only serves the threshold test; it and lvEx are recomputed from the stored exp
        // below in either case.
        exEx += (int)e;
        if (exEx >= lvEx)
        {
            Instantiate(Resources.Load("buff"), expLabel.transform.position, Quaternion.identity);

            // Stopping before starting restarts the four-coin burst, spawned 0.1 s apart, instead
            // of layering two bursts.
            StopCoroutine("CoinsFly");
            StartCoroutine("CoinsFly");
            if (SoundManager.GetInstance().SoundOn)
            {
                GameObject.Find("shengjis").GetComponent<AudioSource>().Play();
            }
            curL = PublicData.GetLv(DataBinding.GetInt("exp"));
            LevelUpHint.Instance.ShowLeveUpHint(curL, BuildCfg.FindLeveReward(curL-1));

            int gold = DataBinding.GetInt("gold");
            gold += BuildCfg.FindLeveReward(curL-1);
            DataBinding.SetInt("gold",gold);
            GameObject statusright = GameObject.Find("StatusRight");
            if (statusright)
            {
                statusright.SendMessage("RefreshGold");
            }
        }
        curL = PublicData.GetLv(DataBinding.GetInt("exp"));
        exEx = DataBinding.GetInt("exp") - PublicData.LvExp(curL - 1);
        lvEx = PublicData.LvExp(curL) - PublicData.LvExp(curL - 1);
        expLabel.GetComponent<UILabel>().text = "Lv" + curL.ToString();
        expSlider.sliderValue = exEx / lvEx;
        // Shows the shared super-net counter, which fish clamp at 1000; a count of 250 reads as
        // 0.25.
        superNetSlider.sliderValue = PublicData.superGoldCount / 1000f;
        ExpPercentLable.text = ((int)(expSlider.sliderValue * 100)).ToString() + "%";
        Debug.LogError("exEx =" + exEx + " ---LevelExp =" + lvEx + "---Level =" + curL);
    }

    IEnumerator CoinsFly() {

        int i = 0;
        while (i < 4)
        {
            Instantiate(Resources.Load("gold"), expLabel.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.1f);
            i++;
        }


    }

}
