/*
 * Applies the sorting order to the object's MeshRenderer once at start and does nothing when there
 * is none.
 */
using UnityEngine;

public class SetSortingOrder : MonoBehaviour {

	public int sortingOrder = 1;

	// Use this for initialization
	void Start () {
		MeshRenderer rend = GetComponent<MeshRenderer>();
		if(rend != null){
			rend.sortingOrder = sortingOrder;
		}
	}
}
