/*
 * Acts as a finish line: each AI- or Player-tagged collider entering the trigger takes the next
 * rank from Game_Manager's shared counter and records TimeLeft as its finish time.
 */
using UnityEngine;

public class GameWin : MonoBehaviour
{

	public GameObject[] fire;
	void Start()
	{
		
	}

	void Update()
	{
		
	}
	public void OnTriggerEnter(Collider P)
	{
		if (P.gameObject.tag == "AI")
		{
			// The counter is incremented before it is read, so if it starts at 0 the first
			// finisher gets rank 1.
			Game_Manager.GMInstance.Rank++;
			P.gameObject.GetComponent<PathFollowToScriptEditor>().Rank = Game_Manager.GMInstance.Rank;
			P.gameObject.GetComponent<PathFollowToScriptEditor>().CompleteTime = Game_Manager.GMInstance.TimeLeft;

		}
		else if (P.gameObject.tag == "Player")
		{
			Game_Manager.GMInstance.TimePause = true;
			Game_Manager.GMInstance.Rank++;
			Game_Manager.GMInstance.PlayerRank = Game_Manager.GMInstance.Rank;
			Game_Manager.GMInstance.PlayerCompleteTime = Game_Manager.GMInstance.TimeLeft;
			Game_Manager.GMInstance.GameWin = true;
			for (int i = 0; i < fire.Length; i++)
			{
				fire[i].SetActive(true);
			}
			// Both lines assume RCC and SelectedCar are set and that SelectedCar has a
			// vehicleController.
			Game_Manager.GMInstance.RCC.SetActive(false);
			Game_Manager.GMInstance.SelectedCar.GetComponent<vehicleController>().horsepower = 0;
		
		}

	}
}
