using UnityEngine;

public class ShopReslut : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Empty handler: a billing result sent here has no effect on gold or UI.
	/// </summary>
	private void OnBillingResult(string result)
	{

	}
}
