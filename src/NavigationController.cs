/*
 * Makes a NavMeshAgent wander among the children of the scene object AlertPoints: Start collects
 * them and sends the agent to a random one, and Update picks another when it nears its
 * destination.
 */
using UnityEngine;

public class NavigationController : MonoBehaviour {
	public NavMeshAgent Agent;
	public Transform TargetParent;
	public Transform[] Target;
	// Use this for initialization
	void Start () {
		Agent = GetComponent<NavMeshAgent> ();
		if (GameObject.Find ("AlertPoints")) {
			Debug.Log ("FInd");
			TargetParent = GameObject.Find ("AlertPoints").transform;
			Target = new Transform[TargetParent.childCount];
			for (int i = 0; i < Target.Length; i++) {
				Target [i] = TargetParent.GetChild (i);
			}
			if (Target.Length > 0) {
				Agent.SetDestination (Target [Random.Range (0, Target.Length)].position);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Without AlertPoints or any children under it, the agent never gets a target.
		if (Target == null || Target.Length == 0) {
			return;
		}
		if (Agent.remainingDistance < Agent.stoppingDistance*2) {
			Agent.SetDestination (Target [Random.Range (0, Target.Length)].position);
		}
	}
}
