/*
 * Handles an info popup through NGUI's OnPress. A press plays info's TweenScale forward, and Open
 * marks it open 0.5 s later. A release after that plays the tween back. A press while it is
 * already open closes it instead.
 */
using UnityEngine;

public class infoB : MonoBehaviour 
{
    [SerializeField]
    GameObject info;
    bool isOpen;

	void OnPress(bool isPressed) 
    {
        if (isPressed)
        {
            if (!isOpen)
            {
                info.GetComponent<TweenScale>().Play(true);
                // isOpen turns true only after 0.5 s. A release before then leaves the panel
                // shown, and the next press closes it.
                Invoke("Open", 0.5f);
            }
            else
            {
                info.GetComponent<TweenScale>().Play(false);
                isOpen = false;
            }
        }
        else
        {
            if (isOpen)
            {
                info.GetComponent<TweenScale>().Play(false);
                isOpen = false;
            }
        }
	}

    void Open()
    {
        isOpen = true;
    }

    void Close()
    {
        info.GetComponent<TweenScale>().Play(false);
        isOpen = false;
    }
}
