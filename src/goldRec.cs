/*
 * Holds the gold balance in the DataBinding key "gold" and keeps the labels in step with it.
 * AddGold, sent by coins, plays the coin sound if enabled and spawns a "jinbi" effect. It then
 * adds the truncated amount. SpendGold deducts only when the balance covers the cost. Both finish
 * with RefreshGold, which updates goldLabel, goldLabel2 when it is set, and any Store-tagged
 * object.
 */
using UnityEngine;

public class goldRec : MonoBehaviour
{
    [SerializeField]
    UILabel goldLabel;
    [HideInInspector]
    public UILabel goldLabel2;
    [SerializeField]
    Transform goldT;
    int goldNum;
    public static goldRec Instance;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        RefreshGold();
    }

    void AddGold(float g)
    {
        if(g > 0)
        {
            if (SoundManager.GetInstance().SoundOn)
            {
                GameObject.Find("golds").GetComponent<AudioSource>().Play();
            }
            Instantiate(Resources.Load("jinbi"), goldT.position, Quaternion.identity);
            // Rereads the stored balance instead of trusting goldNum, so changes written by
            // SpendGold or elsewhere are kept.
            goldNum = DataBinding.GetInt("gold");
            // The cast truncates, so 2.9 adds 2.
            goldNum += ((int)g);
            DataBinding.SetInt("gold", goldNum);
            RefreshGold();
        }     
    }
   
    public void RefreshGold()
    {
        int nNum = DataBinding.GetInt("gold");
        goldLabel.text = nNum.ToString();
        GameObject store = GameObject.FindWithTag("Store");
        if (store)
        {
            // DontRequireReceiver keeps this from logging an error if the store object has no
            // RefreshGold handler.
            store.SendMessage("RefreshGold",SendMessageOptions.DontRequireReceiver);
        }

        if (goldLabel2)
        {
            goldLabel2.text = nNum.ToString();
        }
    }

    public bool SpendGold(int g)
    {
        bool isSuc = false;
        int nNum = DataBinding.GetInt("gold");
        // g < nNum + 1 means g <= nNum. With a balance of 20, a cost of 20 succeeds and leaves 0;
        // a cost of 21 returns false and changes nothing.
        if(g < nNum + 1)
        {
            nNum -= g;
            DataBinding.SetInt("gold", nNum);
            isSuc = true;
            RefreshGold();
        }
        return isSuc;
    }

    
}
