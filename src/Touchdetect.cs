/*
 * Starts the net flip through netControl.Instance when touched, and logs an error-level message.
 */
using UnityEngine;

public class Touchdetect : MonoBehaviour {

     public void OnTouch()
    {
        netControl.Instance.StartFlip();
        Debug.LogError("ddddddddddd"); 
    }
}
