/*
 * On Android, pressing Escape, the back key, quits the application.
 */
using UnityEngine;

public class CompassJNI : MonoBehaviour {

	void OnGUI() {
		//监听
		if(Application.platform == RuntimePlatform.Android) {
			//退出
			if(Input.GetKeyDown(KeyCode.Escape)) {
				Application.Quit();
			}
		}
	}
}
