using UnityEngine;

public class Fall : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnTriggerEnter(Collider P)
	{
		// Only the player ends the race here; AI cars are handled by FallAI.
		if(P.gameObject.tag=="Player")
		{
			Game_Manager.GMInstance.TimePause=true;
			Game_Manager.GMInstance.IsGameOver=true;
		}
	}
}
