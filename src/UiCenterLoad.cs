/*
 * On every enable, moves the non-UI object under LoadMgr and this UI under LoadMgr's pause UI
 * node, then resets both to the local origin at unit scale. It then hands its achievement, pause,
 * gray-background and gold label references to SceneControl and goldRec. LoadMgr, SceneControl and
 * goldRec instances must already exist when this object is enabled.
 */
using UnityEngine;

public class UICenterLoad : MonoBehaviour {

    public static UICenterLoad Instance;

    public Transform ObjNotUi;

    public GameObject achvBack;
    public TweenScale achvBackTw;
    public TweenAlpha achvAlphaTw;
    public UIPanel achvPanel;
    public Transform achvsT;
    public GameObject achvM;

    public GameObject pauseBack;
    public GameObject yuChaoL;

    public GameObject grayBack;

    public UILabel GoldLable;

    public UIStretch mUIStretch;

    void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
        ObjNotUi.parent = LoadMgr.Instance.transform;
        // Setting a parent keeps the world placement, so the local scale and position are reset to
        // put the object at its new parent's origin.
        ObjNotUi.localScale = new Vector3(1, 1, 1);
        ObjNotUi.localPosition = Vector3.zero;

        base.transform.parent = LoadMgr.Instance.PauseUiParentNode;
        base.transform.localPosition = Vector3.zero;
        base.transform.localScale = new Vector3(1, 1, 1);

        // These assignments replace SceneControl's references on each enable, so the most recently
        // enabled instance is the one SceneControl uses.
        SceneControl.Instance.achvBack = achvBack;
        SceneControl.Instance.achvBackTw = achvBackTw;
        SceneControl.Instance.achvAlphaTw = achvAlphaTw;
        SceneControl.Instance.achvPanel = achvPanel;
        SceneControl.Instance.achvsT = achvsT;
        SceneControl.Instance.achvM = achvM;

        SceneControl.Instance.pauseBack = pauseBack;
        SceneControl.Instance.yuChaoL = yuChaoL;

        SceneControl.Instance.grayBack = grayBack;

        // The stretch component measures against LoadMgr's camera, because this UI now sits in
        // LoadMgr's hierarchy.
        mUIStretch.uiCamera = LoadMgr.Instance.Stretchcam;
        goldRec.Instance.goldLabel2 = GoldLable;
    }
}
