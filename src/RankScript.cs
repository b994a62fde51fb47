/*
 * Ranks the player by counting opponents behind this object and writes the rank as "n/4" to the
 * shared manager's text. It also shows two objects while the manager reports acceleration.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankScript : MonoBehaviour
{

	public Transform Player;
	public Transform[] Target;
	public int Rank;
	public float CompleteTime;
	public GameObject P1, P2, HitE;
	public Vector3 relativePosition;
	void Start ()
	{
		for (int i = 0; i < Target.Length; i++) 
		{
			// Target must not be longer than the manager's SelectedAI array.
			Target [i] = Game_Manager.GMInstance.SelectedAI [i].transform;
		}
	}

	void Update () 
	{
		int Rank = 0;
		if (Game_Manager.GMInstance.TimePause == false) {
			for (int i = 0; i < Target.Length; i++) {

				relativePosition = transform.InverseTransformPoint (Target [i].transform.position);
				// A negative local z means the opponent is behind; three behind gives 4 - 3 = 1,
				// shown as "1/4".
				if (relativePosition.z < 0) {
					Rank++; 
				}
				Game_Manager.GMInstance.RankT.text = (4 - Rank) + "/4";
			}
		}
		if (Game_Manager.GMInstance.IsAccel == true) {

			P1.SetActive (true);
			P2.SetActive (true);
		} else {

			P1.SetActive (false);
			P2.SetActive (false);
		}
	}
}
