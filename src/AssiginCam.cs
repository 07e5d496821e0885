/*
 * On enable, points every listed UIViewport at LoadMgr's stretch camera.
 */
using UnityEngine;

public class AssiginCam : MonoBehaviour {
	void OnEnable () {
		foreach(UIViewport v in mLocalViewPort){
			v.sourceCamera = LoadMgr.Instance.Stretchcam;
		}
	}

	public UIViewport[] mLocalViewPort;
}
