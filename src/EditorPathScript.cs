/*
 * Draws an editor gizmo of a waypoint path. On each gizmo pass it rebuilds paths from this
 * object's direct children, in their order, and that list is what followers read.
 */
using UnityEngine;
using System.Collections.Generic;

public class EditorPathScript : MonoBehaviour {

	public enum Design
	{
		Spare,
		Cube
	}
	public int Speed;
	public Color raycolor=Color.white;
	public List<Transform> paths=new List<Transform>();
	public Design design;
	Transform[] TheArray;

	void OnDrawGizmos() {
		Gizmos.color = raycolor;
		Transform PathT = GetComponentInChildren<Transform>();
		paths.Clear();
		foreach(Transform T in PathT)
		{
			if(T!=this.transform)
			{
				paths.Add(T);
			}
		}
		for(int i=0;i<paths.Count;i++)
		{
			Vector3 pos=paths[i].position;
			// The first child gets no marker; each later child gets a line from its predecessor
			// plus a sphere or a unit cube.
			if(i>0)
			{
				Vector3 prev=paths[i-1].position;
				Gizmos.DrawLine(prev,pos);
				if(design==Design.Spare)
				{
					Gizmos.DrawSphere(pos,0.2f);
				}
				else
				{
					Gizmos.DrawCube(pos,Vector3.one);
				}
			}
		}
		
	}
 }
