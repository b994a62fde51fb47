/*
 * Moves an AI car along an EditorPathScript's waypoints once the Game_Manager countdown ends,
 * turning only around the vertical axis, and plays hit effects on contact with the player; FallAI
 * reads currentwaypointid, pathtofollow and S to return a fallen car to its path.
 */
using UnityEngine;
public class PathFollowToScriptEditor : MonoBehaviour {

	public enum Mode
	{
		Random,
		Line
	}
	public Mode mode;

	public float speed=5;
	public float rotationspeed=1;
	public float reachdistance=5;
	public EditorPathScript pathtofollow;
	public int currentwaypointid;
	public float CompleteTime;
	public int Rank;
	public GameObject HitE;
	[Header ("Sound")]
	public AudioSource A1;
	public AudioClip[] CollideSound;
	public float S;
	void Start()
	{
		if(PlayerPrefs.GetInt("sound")==0)
		{
			A1.mute=false;
		}
		else
		{
			A1.mute=true;
		}
		S=speed;
	}
	// Update is called once per frame
	void Update () {
		if(!Game_Manager.GMInstance.CountDownOn)
		{
			// The distance is measured before this frame's step, so arrival is judged from the
			// previous position.
			float distance=Vector3.Distance(pathtofollow.paths[currentwaypointid].position,transform.position);
			transform.position=Vector3.MoveTowards(transform.position,pathtofollow.paths[currentwaypointid].position,Time.deltaTime*speed);
			Quaternion rotation=Quaternion.LookRotation(pathtofollow.paths[currentwaypointid].position-transform.position);
			rotation=Quaternion.Euler(0,rotation.eulerAngles.y,0);
			transform.rotation=Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime*rotationspeed);
			if(distance<=reachdistance)
			{
				if(mode==Mode.Random)
				{
					// Random mode may pick the same waypoint again.
					currentwaypointid=Random.Range(0,pathtofollow.paths.Count);
				}
				else if(mode==Mode.Line)
				{
					currentwaypointid++;
					// With 4 waypoints the ids run 0 to 3; reaching 3 makes the id 4, equal to
					// Count, so the car stops before indexing past the end.
					if(currentwaypointid==pathtofollow.paths.Count)
					{
						speed=0f;
						this.enabled=false;
					}
				}
			}
		}
	}
	public void OnCollisionEnter(Collision A)
	{
		if(A.gameObject.tag=="Player"||A.gameObject.tag=="Tyre")
		{
			Instantiate(HitE,A.contacts[0].point,Quaternion.identity);
			int k=Random.Range(0,CollideSound.Length);
			if(!A1.isPlaying)
				A1.PlayOneShot(CollideSound[k]);
		}
	}
}
