/*
 * Runs a coin that flies toward the "GoldRec" object. Start aims it once, and Update moves it
 * forward along its own z at 1.8 units per second while spinning its "jinbi" child. It travels in
 * a straight line toward where the target was at Start. SetGold, received by message, sets the
 * value it carries. Touching a layer-12 collider sends AddGold with that value and removes the
 * coin.
 */
using UnityEngine;

public class gold : MonoBehaviour 
{
    Transform target;
    Transform jinbiT;
    private float speed= 1.8f;
    /// <summary>
    /// Value carried if SetGold never arrives.
    /// </summary>
    private float num = 1f;
	// Use this for initialization
	void Start () 
    {
        target = GameObject.Find("GoldRec").transform;
        jinbiT = transform.FindChild("jinbi");

        transform.LookAt(target);
	}
	
	// Update is called once per frame
	void Update () 
    {
        jinbiT.Rotate(0,0,1000*Time.deltaTime);
        transform.Translate(0,0,speed*Time.deltaTime);
	}

    private void SetGold(float g)
    {
        // Only amounts above 0.5 are kept and shown with a goldLabel 0.2 units to the right.
        // Smaller amounts become 0, which goldRec.AddGold ignores because it requires a positive
        // value.
        if (g > 0.5f)
        {
            num = g;
            GameObject label = (GameObject)Instantiate(Resources.Load("goldLabel"),
                transform.position + new Vector3(0.2f, 0f, 0f), Quaternion.identity);
            label.SendMessage("SetGold", g);
        }
        else
        {
            num = 0f;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 12)
        {               
            other.gameObject.SendMessage("AddGold",num);
            Destroy(gameObject);
        }
    }
}
