using UnityEngine;

public class ButtonPlus : MonoBehaviour
{
    void OnPress(bool isPressed)
    {
        // Only the press, not the release, sets the shared flag; nothing here clears it.
        if (isPressed)
        {
            PublicData.isMove = true;
        }
    }
}
