/*
 * When an AI-tagged collider enters this trigger, the car is put back on its path at the waypoint
 * it was heading for, then resumes at its saved speed.
 */
using UnityEngine;

public class FallAI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnTriggerEnter(Collider P)
	{
		if(P.gameObject.tag=="AI")
		{
			P.gameObject.GetComponent<Rigidbody>().isKinematic=true;
			P.gameObject.GetComponent<PathFollowToScriptEditor>().speed=0;
			P.gameObject.GetComponent<PathFollowToScriptEditor>().enabled=false;
			int id=P.gameObject.GetComponent<PathFollowToScriptEditor>().currentwaypointid;
			// currentwaypointid is the target still ahead, not the last one reached; the body
			// stays kinematic during the move so physics does not fight the teleport.
			P.gameObject.transform.position=P.gameObject.GetComponent<PathFollowToScriptEditor>().pathtofollow.paths[id].position;
			P.gameObject.GetComponent<Rigidbody>().isKinematic=false;
			P.gameObject.GetComponent<PathFollowToScriptEditor>().enabled=true;
			P.gameObject.GetComponent<PathFollowToScriptEditor>().speed=P.gameObject.GetComponent<PathFollowToScriptEditor>().S;
		}
	}
}
