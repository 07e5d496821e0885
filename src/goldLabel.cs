/*
 * Shows a floating "+N" label. SetGold writes the integer part of the amount into the goldL
 * UILabel, so 2.7 shows "+2". Update drifts the label up at 0.2 units per second for two seconds,
 * fading it over the final second, then destroys it.
 */
using UnityEngine;

public class goldLabel : MonoBehaviour
{
    UILabel uL;
    private float lifeTime = 2f;

	// Use this for initialization
	void Start () 
    {
        uL = transform.FindChild("goldL").GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (lifeTime > 0f)
        {
            lifeTime -= Time.deltaTime;
            // Alpha equals the remaining time during the last second, for example 0.4 s left gives
            // alpha 0.4.
            if (lifeTime < 1.0f)
            {
                uL.alpha = lifeTime;
            }
            transform.Translate(0f, 0.2f * Time.deltaTime, 0f);
        }
        else
        {
            Destroy(gameObject);
        }
	}

    private void SetGold(float g)
    {
        // SetGold looks the label up itself, because the message is sent right after Instantiate,
        // before Start has assigned uL.
        transform.FindChild("goldL").GetComponent<UILabel>().text = "+"+((int)g).ToString();
    }
}
