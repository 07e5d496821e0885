/*
 * Holds a waypoint list for fish to follow and draws it in the editor.
 */
using UnityEngine;

public class FishPath : MonoBehaviour
{

    public Transform[] path;

    void OnDrawGizmos()
    {
        iTween.DrawPath(path);
    }

}
