using UnityEngine;

public class menumain : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void exitGame()
	{
		Application.Quit();
	}



	public void restart()
	{
		// Reloading the current scene by index resets every object in it.
		Application.LoadLevel(Application.loadedLevel);
	}

	public void startGame()
	{

		Application.LoadLevel("game");
	}
}
