/*
 * Shows one of four multiplier sprites, chosen by PublicData.multiplier, each time SetMulti is
 * called. The empty Update means nothing refreshes the display on its own, so callers must call
 * SetMulti after the multiplier changes.
 */
using UnityEngine;

public class MultiMgr : MonoBehaviour {

    public Transform SpriteX1;
    public Transform SpriteX2;
    public Transform SpriteX4;
    public Transform SpriteX8;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Hides all four sprites first, so SetMulti can enable a single one with nothing left showing
    /// from an earlier call.
    /// </summary>
    private void ResetMultiSprites()
    {
        SpriteX1.gameObject.SetActive(false);
        SpriteX2.gameObject.SetActive(false);
	    SpriteX4.gameObject.SetActive(false);
	    SpriteX8.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reads the multiplier once. The values 1, 2, 4 and 8 pick their matching sprite. Any other
    /// value, such as 0 or 3, falls back to the x1 sprite.
    /// </summary>
    public void SetMulti()
    {
        var mul = PublicData.multiplier;
        ResetMultiSprites();
        switch (mul)
        {
            case 1:
                SpriteX1.gameObject.SetActive(true);
                break;
            case 2:
                SpriteX2.gameObject.SetActive(true);
                break;
            case 4:
                SpriteX4.gameObject.SetActive(true);
                break;
            case 8:
                SpriteX8.gameObject.SetActive(true);
                break;
            default:
                SpriteX1.gameObject.SetActive(true);
                break;
        }
    }
}
