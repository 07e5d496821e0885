using UnityEngine;

/// <summary>
/// Empty component with no behavior.
/// </summary>
public class AchiveSort : MonoBehaviour {
	public AchiveSort( ){
		

	}
	void Start () {
	
	}
	
	void Update () {
	
	}
}
