/*
 * Once AutoCam.PlayerEnabled is true, this tracks the "Player"-tagged object and fires an alert
 * animation when it comes within 15 units.
 */
using UnityEngine;

public class CharAnimationManager : MonoBehaviour
{
    public GameObject Croc;
    /// <summary>
    /// Blocks repeat alerts until the player moves beyond 30 units.
    /// </summary>
    bool ScreamNow;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (AutoCam.PlayerEnabled == true)
        {
            if (Croc == null)
            {
                // The tag search runs only while Croc is unassigned.
                Croc = GameObject.FindGameObjectWithTag("Player");
                Debug.Log("Assigned");
            }

        }
        if(AutoCam.PlayerEnabled == true)
        {
            if (Vector3.Distance(transform.position, Croc.transform.position) < 15.0f && ScreamNow == false)
            {
                // With a NavMeshAgent, navigation and running also start; otherwise only the Alert
                // trigger fires.
                if (GetComponent<NavMeshAgent>())
                {
                    GetComponent<NavMeshAgent>().enabled = true;
                    GetComponent<NavigationController>().enabled = true;
                    ScreamNow = true;
                    GetComponent<Animator>().SetBool("CanRun", true);
                    GetComponent<Animator>().SetTrigger("Alert");
                }
                else
                {
                    ScreamNow = true;
                    Debug.Log("ScreamNow");
                    GetComponent<Animator>().SetTrigger("Alert");
                }

            }
            else if (AutoCam.PlayerEnabled == true && ScreamNow == true && Vector3.Distance(transform.position, Croc.transform.position) > 30.0f)
            {
                // At 20 units neither branch runs, so the alert cannot repeat while the player
                // stays between 15 and 30 units.
                ScreamNow = false;
            }
        }
        
	}
}
