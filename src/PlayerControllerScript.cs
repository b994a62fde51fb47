/*
 * Holds a rider's hands on bike targets through Animator IK on every IK pass. While hit is false,
 * it also aims the head at LookAtpoint and replaces the chest and spine rotations with those of
 * helper transforms.
 */
using UnityEngine;

public class PlayerControllerScript : MonoBehaviour
{

	public Transform bike;
	[HideInInspector] public Animator anim;
	public static int health = 100;
	bool Attack = false;
	bool right = false;
	bool Ride = true;
	bool left = true;
	/// <summary>
	/// Hand IK weights start at 1 and grow by frame time on every IK pass without any upper bound
	/// in this code.
	/// </summary>
	float hi = 1, ri = 1;

	public Transform LookAtpoint, SpinePoint, ChestPoint;
	public Transform LeftHandPos, RightHandPos;
	public Transform RightArm;
	public Transform LeftArm;
	bool hit = false;

	void Start ()
	{
		anim = GetComponent<Animator>();
	}
		
	/// <summary>
	/// The Animator calls this only on layers with IK Pass enabled.
	/// </summary>
	void OnAnimatorIK()
	{ 
		if (hit == false) 
		{
			anim.SetLookAtPosition (LookAtpoint.position);
			anim.SetLookAtWeight (1);
			anim.SetBoneLocalRotation (HumanBodyBones.Chest, ChestPoint.localRotation);
			anim.SetBoneLocalRotation (HumanBodyBones.Spine, SpinePoint.localRotation);
			anim.SetIKHintPositionWeight (AvatarIKHint.LeftElbow,0.5f);
			anim.SetIKHintPositionWeight (AvatarIKHint.RightElbow, 0.5f);
		}
		LeftHandHold ();
		RightHandHold ();

	}

	public void LeftHandHold()
	{
		hi += Time.deltaTime;
		anim.SetIKPositionWeight (AvatarIKGoal.LeftHand, hi);
		anim.SetIKPosition (AvatarIKGoal.LeftHand, LeftHandPos.position);
		anim.SetIKRotationWeight (AvatarIKGoal.LeftHand, hi);
		anim.SetIKRotation (AvatarIKGoal.LeftHand, bike.localRotation);
		// This second call replaces the rotation set just above, so the hand follows LeftArm's
		// local rotation.
		anim.SetIKRotation (AvatarIKGoal.LeftHand, LeftArm.localRotation);
	}
	public void RightHandHold()
	{
		ri += Time.deltaTime;
		anim.SetIKPositionWeight (AvatarIKGoal.RightHand, ri);
		anim.SetIKPosition (AvatarIKGoal.RightHand, RightHandPos.position);
		anim.SetIKRotationWeight (AvatarIKGoal.RightHand, ri);
		anim.SetIKRotation (AvatarIKGoal.RightHand, bike.localRotation);
		// Likewise overrides the bike rotation with RightArm's.
		anim.SetIKRotation (AvatarIKGoal.RightHand, RightArm.localRotation);
	}

	
}
