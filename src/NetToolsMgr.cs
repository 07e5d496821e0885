/*
 * Runs the same popup flow as the gift manager for a second panel. ShowNetToolsGiftUi opens the
 * root, sets PublicData.isGameSus, replays the tween and shows the quit control after two seconds.
 * Qiut clears the flag and hides the root.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NetToolsMgr : MonoBehaviour
{
    public static NetToolsMgr Instance;

    [SerializeField]
    Transform mRoot;
    [SerializeField]
    TweenScale Tws;
    [SerializeField]
    Transform QuitTs;

    void Awake()
    {
        Instance = this;

    }
    void OnEnable()
    {
        
    }

    public void ShowNetToolsGiftUi()
    {
        mRoot.gameObject.SetActive(true);
        PublicData.isGameSus = true;
        // Reset comes before Play so the tween starts over from its beginning on every open.
        Tws.Reset();
        Tws.Play(true);
        QuitTs.gameObject.SetActive(false);
        StartCoroutine("WatiForShowQuit");
    }

    IEnumerator WatiForShowQuit()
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
