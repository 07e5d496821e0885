/*
 * Controls a gift popup that other code reaches through the static Instance set in Awake.
 * ShowNetGiftUi opens the root, sets PublicData.isGameSus, replays the scale tween and shows the
 * quit control two seconds later. Qiut clears the flag and hides the root. IsNetIfUseAll is a
 * separate check on stored values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NetGiftMgr : MonoBehaviour
{
    public static NetGiftMgr Instance;

    [SerializeField]
    private Transform mRoot;
    [SerializeField]
    private TweenScale Tws;
    [SerializeField]
    Transform QuitTs;

    void Awake()
    {
        Instance = this;

    }
    void OnEnable()
    {
       
    }

    /// <summary>
    /// Returns true only when every stored int from "pai2" through "pai7" equals 1. The first key
    /// with any other value makes it return false.
    /// </summary>
    public bool IsNetIfUseAll()
    {
        for (int i = 2; i <= 7; i++)
        {
            if (DataBinding.GetInt("pai" + i) != 1)
            {
                return false;
            }
        }
        return true;
    }

    public void ShowNetGiftUi()
    {
        mRoot.gameObject.SetActive(true);
        PublicData.isGameSus = true;
        Tws.Reset();
        Tws.Play(true);
        // The quit control starts hidden each time, so the coroutine can reveal it after the
        // delay.
        QuitTs.gameObject.SetActive(false);
        // The coroutine is started by name, so this string must match the method name exactly.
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
