/*
 * Shows paired lock and unlock markers for a list of levels: Awake gathers the direct children of
 * Lock and Unlock in order, and UnlockLevel(id) toggles them from the saved progress for
 * environment id.
 */
using UnityEngine;
using System.Collections.Generic;

public class LockUnlockScript : MonoBehaviour {

	public GameObject Lock;
	public GameObject Unlock;
	Transform[] array1;
	Transform[] array2;
	private List<GameObject> LockObject=new List<GameObject>();
	private List<GameObject> UnlockObject=new List<GameObject>();
	public static int LevelNumber;
	public int IdNo;
	void Awake()
	{
		Transform LockT = Lock.GetComponentInChildren<Transform>();
		Transform UnlockT = Unlock.GetComponentInChildren<Transform>();
		
		// Child i of Lock and child i of Unlock form one slot, so both need at least 15 children
		// in matching order.
		foreach(Transform T in LockT)
		{
			if(this.transform!=T)
			{
				LockObject.Add(T.gameObject);
			}
		}
		foreach(Transform T in UnlockT)
		{
			if(this.transform!=T)
			{
				UnlockObject.Add(T.gameObject);
			}
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	public void UnlockLevel(int id)
	{
		IdNo=id;
		string NoLevel="UnlockLevel"+id;
		print(NoLevel);
		print(PlayerPrefs.GetInt(NoLevel)+"kkk");
		// Levels are shown only for open environments, those at or below the unlocked one.
		if(id<=PlayerPrefs.GetInt("UnlockBG"))
		{
			for(int i=0;i<15;i++)
			{
				// The bound is inclusive: a saved value of 2 opens slots 0, 1 and 2 and locks 3
				// through 14.
				if(i<=PlayerPrefs.GetInt(NoLevel))
				{
					LockObject[i].SetActive(false);
					UnlockObject[i].SetActive(true);
				}
				else
				{
					LockObject[i].SetActive(true);
					UnlockObject[i].SetActive(false);
				}
			}
		}
		
	}
	
}
