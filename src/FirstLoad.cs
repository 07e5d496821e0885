/*
 * At start, instantiates the Resources prefab at Load/ plus LoadPfd.
 */
using UnityEngine;

public class FirstLoad : MonoBehaviour {

	public string LoadPfd;

	void Start () {
		string Path = "Load/" + LoadPfd;
		Instantiate (Resources.Load (Path));
		
	}

	void Update () {
		
	}
}
