/*
 * Shows and hides a gold-gift panel. ShowGoldGiftUi activates mRoot, sets PublicData.isGameSus
 * (which netControl's Update checks before moving or flipping), replays the Tws scale tween and
 * keeps the quit control hidden for two seconds. Qiut clears the flag and hides the panel. Awake
 * publishes the component through the static Instance.
 */
using UnityEngine;
using System.Collections;

public class GoldGitf : MonoBehaviour
{

    // GG controler
    [SerializeField]
    private Transform mRoot;
    [SerializeField]
    private TweenScale Tws;
    [SerializeField]
    private Transform QuitTs;
    public static GoldGitf Instance;

    void Awake()
    {
        Instance = this;
    }
    void OnEnable()
    {
        
    }
    public void ShowGoldGiftUi()
    {
        mRoot.gameObject.SetActive(true);
        PublicData.isGameSus = true;
        // Resetting before Play makes each showing start the scale tween from its first frame.
        Tws.Reset();
        Tws.Play(true);
        QuitTs.gameObject.SetActive(false);
        StartCoroutine("WatiForShowQuit");
    }
    /// <summary>
    /// WaitForSeconds counts scaled time, so the quit control appears two game seconds after the
    /// panel opens.
    /// </summary>
    private IEnumerator WatiForShowQuit()
    {
        yield return new WaitForSeconds(2);
        QuitTs.gameObject.SetActive(true);
    }
    public void Qiut()
    {
        PublicData.isGameSus = false;
        mRoot.gameObject.SetActive(false);
    }
}
