using UnityEngine;

/// <summary>
/// Removes this object once it is at least 0.5 s old and has no children left.
/// </summary>
public class selfDestroy : MonoBehaviour 
{
    float age;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        age += Time.deltaTime;
	    if(age > 0.5f)
        {
            if(transform.childCount == 0)
            {
                Destroy(gameObject);
            }
        }
	}
}
