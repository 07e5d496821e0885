/*
 * Shows a level-up popup with the level and gold bonus, replaying its alpha tween. It is hidden
 * whenever enabled.
 */
using UnityEngine;

public class LevelUpHint : MonoBehaviour {

	public Transform Root;
	public TweenAlpha Talpha;
	public static LevelUpHint Instance;
	public UILabel Lable;
	void Awake(){
		Instance =this;
	}
	void Start(){
		
	}
	void OnEnable(){
		HideThis ();
	}
	void Update () {
		
	}
	public void ShowLeveUpHint(int Level,int Gold){
		Root.gameObject.SetActive (true);
		Lable.text ="恭喜您升级到"+Level.ToString()+"级\n赠送您金币"+Gold.ToString();
		Talpha.Reset ();
		Talpha.Play (true);
	}
	public void HideThis(){
		Root.gameObject.SetActive (false);
	}
}
