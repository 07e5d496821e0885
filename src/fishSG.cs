using UnityEngine;

/// <summary>
/// Sets up one group of fish: each child gets its own spacing offset, and the shared speed, line
/// and delay are sent down to all of them.
/// </summary>
public class fishSG : MonoBehaviour {

	private float offset = 0;
	public float speed;
	public int line;
	public float delay;
	public float distance;
	
	// Use this for initialization
	void Start () {
		SetDis();
		gameObject.BroadcastMessage("SetSpeed",speed);
		gameObject.BroadcastMessage("SetLine",line);
		gameObject.BroadcastMessage("SetDelay",delay);
	}
	
	void SetDis()
	{
		// Children get offsets 0, distance, 2*distance, and so on, in child order; offset is never
		// reset, so calling this again continues from the last value.
		for(int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SendMessage("SetDis",offset);
			offset += distance;
		}
	}
	
	void SetPathTyp(int t)
	{
		foreach(Transform c in transform) c.BroadcastMessage("SetPathTyp",t);
	}
}
