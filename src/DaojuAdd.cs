/*
 * Runs a short floating pickup indicator: SetDaoju picks the item sprite. Each frame the object
 * drifts upward, fades over its last second and destroys itself after two seconds.
 */
using UnityEngine;

public class DaojuAdd : MonoBehaviour
{

    private UILabel uL;
    private UISprite uS;

    void Start()
    {

    }

    void SetDaoju(int t)
    {
        uS.spriteName = "UI_daoju_"+t;
        // Item 4 shows only its icon, so its label text is cleared.
        if (t == 4) {
            uL.text = string.Empty;
        }
    }

    private float lifeTime = 2f;


    void Awake()
    {
        uL = transform.FindChild("daojuL").GetComponent<UILabel>();
        uS = transform.FindChild("daojuS").GetComponent<UISprite>();
    }

    void Update()
    {
        if (lifeTime > 0)
        {
            lifeTime -= Time.deltaTime;
            if (lifeTime < 1f) {
                uL.alpha = lifeTime;
                uS.alpha = lifeTime;
            }
            transform.Translate(0, 0.200f * Time.deltaTime, 0);
        }
        else
        {
            Destroy(gameObject);
        }

    }

}
