/*
 * Keeps three on/off settings: music, sound effects and shake. Awake loads them from the
 * DataBinding integer keys "MusicOn", "SoundOn" and "ShakeOn", where 1 means on and any other
 * value means off. The Set methods write them back in the same form. GetInstance finds the
 * "SoundMgr" object, or builds it from the Resources prefab "Load/sounds" and adds this component.
 * Music plays through the AudioSource on the "BGM" object. The music flag is mirrored into
 * PublicData.isMusicOn, which other scripts read together with SoundOn.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    static SoundManager _Instance = null;
    public static SoundManager GetInstance()
    {
        // _Instance is never assigned, so every call takes this branch and looks the object up by
        // name.
        if (_Instance == null)
        {
            GameObject obj = GameObject.Find("SoundMgr");
            if (obj == null)
            {
                // The new holder gets an instance of the "Load/sounds" prefab as a child at local
                // origin, then this component.
                obj = new GameObject("SoundMgr");
                GameObject soundObj = 
                    Instantiate(Resources.Load("Load/sounds")) as GameObject;
                soundObj.transform.parent = obj.transform;
                soundObj.transform.localPosition = Vector3.zero;
                // AddComponent on an active object runs Awake at once, so the returned manager
                // already has its settings loaded from DataBinding.
                return obj.AddComponent<SoundManager>();
            }
            else
            {
                return obj.GetComponent<SoundManager>();
            }

        }
        else
        {
            return _Instance;
        }
    }
    [HideInInspector]
    public bool MusicOn;
    AudioSource MusicAS;
    [HideInInspector]
    public bool SoundOn = true;
    [HideInInspector]
    public bool ShakeOn = true;

	void Awake () 
    {
	    // Only a stored 1 turns a setting on, so a stored 0 or any other value leaves it off.
	    if(DataBinding.GetInt("MusicOn") == 1)
        {
            MusicOn = true;
        }
        else
        {
            MusicOn = false;
        }
        PublicData.isMusicOn = MusicOn;

        if (DataBinding.GetInt("SoundOn") == 1)
        {
            SoundOn = true;
        }
        else
        {
            SoundOn = false;
        }

        if (DataBinding.GetInt("ShakeOn") == 1)
        {
            ShakeOn = true;
        }
        else
        {
            ShakeOn = false;
        }
	}

    /// <summary>
    /// Applies the stored MusicOn to the BGM source, playing or stopping it. It needs an active
    /// object named "BGM" in the scene.
    /// </summary>
    public void InitMusic()
    {
        MusicAS = GameObject.Find("BGM").GetComponent<AudioSource>();
        if (MusicAS != null)
        {
            if (MusicOn)
            {
                MusicAS.Play();
            }
            else
            {
                MusicAS.Stop();
            }
        }
    }
    /// <summary>
    /// Looks up BGM lazily in case InitMusic has not run, then saves the choice, updates both flags
    /// and starts or stops playback at once.
    /// </summary>
    public void SetMusicOn(bool Active)
    {
        if(MusicAS == null)
        {
            MusicAS = GameObject.Find("BGM").GetComponent<AudioSource>();
        }
        PublicData.isMusicOn = Active;
        if (Active)
        {
            DataBinding.SetInt("MusicOn", 1);
            MusicOn = true;
            MusicAS.Play();
        }
        else
        {
            DataBinding.SetInt("MusicOn", 0);
            MusicOn = false;
            MusicAS.Stop();
        }
    }

    /// <summary>
    /// Only saves the flag and updates SoundOn. Callers such as body, goldRec and netControl check
    /// SoundOn before they play effects.
    /// </summary>
    public void SetSoundOn(bool Active)
    {
        if (Active)
        {
            DataBinding.SetInt("SoundOn", 1);
            SoundOn = true;
        }
        else
        {
            DataBinding.SetInt("SoundOn", 0);
            SoundOn = false;
        }
    }

    /// <summary>
    /// Saves and stores the shake flag the same way. Nothing here acts on it; other code reads
    /// ShakeOn.
    /// </summary>
    public void SetShakeOn(bool Active)
    {
        if (Active)
        {
            DataBinding.SetInt("ShakeOn", 1);
            ShakeOn = true;
        }
        else
        {
            DataBinding.SetInt("ShakeOn", 0);
            ShakeOn = false;
        }
    }
    
	// Update is called once per frame
	void Update () {
	
	}
}
