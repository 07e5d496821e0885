/*
 * Ends a tutorial movement step when an object on layer 17 enters the trigger: movement stops, the
 * tutorial advances and the trigger deactivates so it fires once.
 */
using UnityEngine;

public class TutorialNetMvTrigger : MonoBehaviour {

	 private int Cnt;
	void OnTriggerEnter(Collider other)
    {
		if (other.gameObject.layer == 17)
		{
			InfoP.Instance.canmove=false;
            InfoP.Instance.EnterNextStep();
            this.gameObject.SetActive(false);
            Cnt++;
		}
		
    }
	
}
