/*
 * Draws a wire sphere of radius 0.01 at this object's position in the editor scene view.
 */
using UnityEngine;

public class Gizmo : MonoBehaviour {

	void OnDrawGizmos()
	{
		Gizmos.DrawWireSphere(transform.position, 0.01f);
	}
}
