/*
 * Shows or hides the serialized object fi through NGUITools when SetOn or SetOff runs.
 */
using UnityEngine;


public class tiao : MonoBehaviour
{

    [SerializeField]
    private GameObject fi;

    // Use this for initialization
    void Start()
    {
     
    }
    void SetOn()
    {
        NGUITools.SetActive(fi, true);
    }
    void SetOff()
    {
        NGUITools.SetActive(fi, false);
    }
}
