/*
 * Represents one store entry whose bought state is kept in DataBinding under "pai" plus typ, for
 * example "pai3". Ini is reached by StoreControl2's broadcast and shows either the price or the
 * bought marker.
 */
using UnityEngine;

public class StoreItem : MonoBehaviour {
	
	public int unlockLevel;
	public int price;
	public int typ;
	
	[SerializeField]
	private GameObject BuyInfo;
	[SerializeField]
	private GameObject BuyedInfo;
	[SerializeField]
	private UILabel unlockL;
	[SerializeField]
	private UILabel priceL;
	
	[SerializeField]
	private goldRec _gR;
	private GameObject paiList;
	// Use this for initialization
	void Start () {
		
	}
	
	void Awake(){

	}
	
	void Ini(){
		if(DataBinding.GetInt("pai"+typ)==1){
			Buyed();
		}else{
			NGUITools.SetActive(BuyInfo,true);	
			NGUITools.SetActive(BuyedInfo,false);
			priceL.text=price.ToString();
		}
	}
	
	void Buy(){
		if(_gR==null){
			_gR=goldRec.Instance;
		}
		// On success the flag is saved and the view updated, then a "PaiList" object, if present,
		// is told to re-sort. On failure the StoreControl object is asked to open the gold hint.
		if(_gR.SpendGold(price)){
			DataBinding.SetInt("pai"+typ,1);
			Buyed();
			GameObject obj=GameObject.Find("PaiList");
			if(obj){
				obj.SendMessage("SortPai");
			}
		}else{
			GameObject.Find("StoreControl").SendMessage("OpenGoldHint");	
		}
	}
	
	void Buyed(){
		NGUITools.SetActive(BuyInfo,false);	
		NGUITools.SetActive(BuyedInfo,true);
	}

}
