/*
 * Registers itself as Instance on Awake. Each time it is enabled, it pushes its hint, info-line
 * and gray-background objects into ChooseScene.Instance, so ChooseScene.Instance must already
 * exist.
 */
using UnityEngine;

public class ChooseSceneStoreNode : MonoBehaviour {
	public static ChooseSceneStoreNode Instance;
	public Transform Info1;
	public Transform Info2;
	public Transform Info3;
	public Transform Info4;
	public Transform Grayback;
	public Transform SceneHint;
	void Awake(){
		Instance =this;
	}
	void Start () {
		
	}
	void OnEnable(){
		ChooseScene.Instance.sceneHint = SceneHint.gameObject;
		ChooseScene.Instance.infoL1 = Info1.gameObject;
		ChooseScene.Instance.infoL2 = Info2.gameObject;
		ChooseScene.Instance.infoL3 = Info3.gameObject;
		ChooseScene.Instance.infoL4 = Info4.gameObject;
		ChooseScene.Instance.grayBack= Grayback.gameObject;
	}
}
