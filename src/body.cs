/*
 * Reacts when a collider on layer 12 enters this trigger. It sends messages to that collider's
 * parent, then tells its own parent to Die and destroys it. While PublicData.isStart is set, every
 * fTyp except 9 first sends AddScore with sc. fTyp 5, 6, 7 and 8 send Enhance, SpeedUp, Dun and
 * DoubleJin. Each of these also spawns the "buff" prefab here and plays the "jinengs" sound. fTyp
 * 9 sends Bomb, and any other value only scores.
 */
using UnityEngine;

public class body : MonoBehaviour 
{
    /// <summary>
    /// Score amount passed with AddScore to the parent of the entering collider.
    /// </summary>
    public float sc;
    GameObject GameControl;
    /// <summary>
    /// Selects the effect branch in OnTriggerEnter. Only 5 to 9 have special handling.
    /// </summary>
    public int fTyp;

	// Use this for initialization
	void Start () 
    {
        GameControl = GameObject.Find("GameControl");
	}

    void OnTriggerEnter(Collider other)
    {
        // Colliders on any other layer are ignored entirely, so this object survives them.
        if (other.gameObject.layer == 12)
        {
            if (PublicData.isStart)
            {
                // Type 9 never scores, even during play; it only sends Bomb.
                if (fTyp != 9)
                {
                    other.transform.parent.SendMessage("AddScore", sc); 
                }
            }
            if (fTyp == 5)
            {
                other.transform.parent.SendMessage("Enhance");
                Instantiate(Resources.Load("buff"),transform.position,Quaternion.identity);

                // The effect sound needs both PublicData.isMusicOn and SoundOn. With music off,
                // effects stay silent even when sound is on.
                if(PublicData.isMusicOn && SoundManager.GetInstance().SoundOn)
                {
                    GameObject.Find("jinengs").GetComponent<AudioSource>().Play();
                }
            }
            else if (fTyp == 6)
            {
                other.transform.parent.SendMessage("SpeedUp");
                Instantiate(Resources.Load("buff"), transform.position, Quaternion.identity);

                if (PublicData.isMusicOn && SoundManager.GetInstance().SoundOn)
                {
                    GameObject.Find("jinengs").GetComponent<AudioSource>().Play();
                }
            }
            else if (fTyp == 7)
            {
                other.transform.parent.SendMessage("Dun");
                Instantiate(Resources.Load("buff"), transform.position, Quaternion.identity);

                if (PublicData.isMusicOn && SoundManager.GetInstance().SoundOn)
                {
                    GameObject.Find("jinengs").GetComponent<AudioSource>().Play();
                }
            }
            else if (fTyp == 8)
            {
                other.transform.parent.SendMessage("DoubleJin");
                Instantiate(Resources.Load("buff"), transform.position, Quaternion.identity);

                if (PublicData.isMusicOn && SoundManager.GetInstance().SoundOn)
                {
                    GameObject.Find("jinengs").GetComponent<AudioSource>().Play();
                }
            }
            else if (fTyp == 9)
            {
                other.transform.parent.SendMessage("Bomb");
            }
            // Die is sent before Destroy. Destroy takes effect at the end of the frame, so the
            // parent's handlers still run normally.
            transform.parent.gameObject.SendMessage("Die");
            Destroy(transform.parent.gameObject);
        }
    }
}
