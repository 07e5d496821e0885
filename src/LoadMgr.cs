/*
 * Holds shared scene references such as the pause parent node and stretch camera. After a 0.5
 * second wait on each enable, it instantiates the Resources prefab at Load/ plus LoadPfd.
 */
using UnityEngine;
using System.Collections;

public class LoadMgr : MonoBehaviour {

	public Transform PauseUiParentNode;
	public string LoadPfd;
	public static LoadMgr Instance;
	//渔网viewport
	public Camera NetViewPortCam;
	//气泡lable
	public UILabel messageL;
	//气泡背景
	public UISprite messageBack;
	//气泡位置动画
	public TweenPosition messageTw;
	//鱼头
	public UISprite fishIcon;

	public Transform fishIconT;
	public GameObject messageStars;
	public GameObject messageM;

	//伸缩屏幕floatview
	public Camera Stretchcam;
	/// <summary>
	/// Cleared in Awake; LoadScene sets it after its loading ends.
	/// </summary>
	public bool LoadFinished;
	void Awake(){
		Instance = this;
		LoadFinished = false;
		}

	void OnEnable () {
		StartCoroutine ("WaitForLoad");
		
	}
	IEnumerator WaitForLoad(){
		yield return new WaitForSeconds (0.5f);
		string Path = "Load/" + LoadPfd;
		Instantiate (Resources.Load (Path));
	}
}
