/*
 * Drives an about/help panel group. Awake publishes the static Instance, shows the about-and-help
 * root only for the DX package type, and hides the DX logo if BuildCfg says it was already shown.
 * Each Show method activates mRoot, turns on exactly one of its three child panels and replays the
 * scale tween from the start. Qiut hides mRoot again.
 */
using UnityEngine;

public class AboutGame : MonoBehaviour {

    [SerializeField]
    private Transform mRoot;
    [SerializeField]
    private TweenScale Tws;
    [SerializeField]
    private Transform AdoutandHelpRootTs;
    [SerializeField]
    private Transform AboutTs;
    [SerializeField]
    private Transform HelpTs;
    [SerializeField]
    private Transform zhizuoqunTs;
    public static AboutGame Instance;
    public Camera LoadingCam;
    public Transform DXLogoShow;

	void Awake () {
        Instance = this;
        if (BuildCfg.mPackgeType == PackgeType.DX)
        {
            AdoutandHelpRootTs.gameObject.SetActive(true);
        }
        else {
            AdoutandHelpRootTs.gameObject.SetActive(false);
        }
        // HasShowDXLogo is a static flag on BuildCfg that DestoryDXLogo sets, so an Awake that
        // runs after the logo was destroyed, such as after a scene reload, hides the new logo.
        if (BuildCfg.HasShowDXLogo)
        {
            DXLogoShow.gameObject.SetActive(false);
        }
	}

    void DestoryDXLogo()
    {
        Destroy(DXLogoShow.gameObject);
        BuildCfg.HasShowDXLogo = true;
    }
    void OpenMoreGame()
    {
        Debug.LogError("OPen More Games");
        // Reads the static mEpay field of a Java class through JNI and calls Unity_OpenURL on it.
        // The using blocks dispose both Java references when the call returns.
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.dravivia.ailaoyu.CustomUnityPlayerActivity"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("mEpay"))
            {
                obj_Activity.Call("Unity_OpenURL", "play.cn");
            }
        }
    }

    /// <summary>
    /// Each time this component is enabled, all three child panels start hidden, so a Show method
    /// has to choose which one is visible.
    /// </summary>
    void OnEnable()
    {
        AboutTs.gameObject.SetActive(false);
        HelpTs.gameObject.SetActive(false);
        zhizuoqunTs.gameObject.SetActive(false);
    }
    //显示帮助界面
    public void ShowHelpUI()
    {
        mRoot.gameObject.SetActive(true);
        AboutTs.gameObject.SetActive(false);
        HelpTs.gameObject.SetActive(true);
        zhizuoqunTs.gameObject.SetActive(false);

        // Reset rewinds the tween before Play, so the open animation starts again from its first
        // frame even if the panel is already scaled.
        Tws.Reset();
        Tws.Play(true); //第一个参数，是否正播
    }
    //显示关于界面

    public void ShowAdoutUI()
    {
        mRoot.gameObject.SetActive(true);
        AboutTs.gameObject.SetActive(true);
        HelpTs.gameObject.SetActive(false);
        zhizuoqunTs.gameObject.SetActive(false);

        Tws.Reset();
        Tws.Play(true); //第一个参数，是否正播
    }

    public void ShowZhizuoqunUI()
    {
        mRoot.gameObject.SetActive(true);
        zhizuoqunTs.gameObject.SetActive(true);
        AboutTs.gameObject.SetActive(false);
        HelpTs.gameObject.SetActive(false);

        Tws.Reset();
        Tws.Play(true); //第一个参数，是否正播
    }

    /// <summary>
    /// Only the root is hidden. The child panels keep their state until the next Show call or
    /// OnEnable.
    /// </summary>
    public void Qiut()
    {
        mRoot.gameObject.SetActive(false);
    }
}
