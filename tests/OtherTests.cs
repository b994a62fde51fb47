/*
 * Checks smaller scene behaviours once Race() has set up a race: how a path's waypoints are drawn
 * as gizmos, the rider animator's pose targets, a sign's spin rate and a banner's sorting order.
 * Each check reads results back from component state or the Gizmos.drawn record.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OtherTests : GameTest {
	[Fact]
	public void PathGizmosDrawEachWaypointFromItsChildren() {
		Race();
		var path = Of<EditorPathScript>("Path0");
		path.paths.Clear();
		path.raycolor = new Color(1, 0, 0, 1);
		path.design = EditorPathScript.Design.Cube;
		// paths is cleared first, so the assertion shows that drawing rebuilds it from the
		// transform's first four children, in child order.
		Do("gizmos");
		Assert.Equal(Enumerable.Range(0, 4).Select(path.transform.GetChild), path.paths);
		var red = path.raycolor.ToString();
		// The first recorded draw is the segment from waypoint 0 to waypoint 1, tinted with
		// raycolor.
		Assert.Equal($"line {path.paths[0].position} {path.paths[1].position} {red}", Gizmos.drawn[0]);
		// With Design.Cube the test expects three cubes in raycolor, six spheres and nine lines in
		// total.
		Assert.Equal(3, Gizmos.drawn.Count(d => d.StartsWith("cube") && d.EndsWith(red)));
		Assert.Equal(6, Gizmos.drawn.Count(d => d.StartsWith("sphere")));
		Assert.Equal(9, Gizmos.drawn.Count(d => d.StartsWith("line")));
	}

	[Fact]
	public void RiderPoseFollowsItsPoints() {
		Race();
		var set = Of<Animator>("Rider").set;
		// Look-at and hand targets come from world positions, while chest, spine and hand
		// rotations come from local rotations; the hand rotations are read from LeftArm and
		// RightArm.
		Assert.Equal(Find("LookAtpoint").transform.position, set["look at"]);
		Assert.Equal(Find("ChestPoint").transform.localRotation, set["Chest rotation"]);
		Assert.Equal(Find("SpinePoint").transform.localRotation, set["Spine rotation"]);
		Assert.Equal(Find("LeftHandPos").transform.position, set["LeftHand position"]);
		Assert.Equal(Find("RightHandPos").transform.position, set["RightHand position"]);
		Assert.Equal(Find("LeftArm").transform.localRotation, set["LeftHand rotation"]);
		Assert.Equal(Find("RightArm").transform.localRotation, set["RightHand rotation"]);
	}

	[Fact]
	public void SignSpinsAtItsRate() {
		Race();
		var sign = Find("Sign").transform;
		float before = sign.eulerAngles.y;
		Do("wait 0.5");
		// A turn of 45 degrees in 0.5 s is a rate of 90 degrees per second, compared to one
		// decimal place.
		Assert.Equal(before + 45, sign.eulerAngles.y, 1);
	}

	[Fact]
	public void SortingOrderIsSetOnTheMeshRenderer() {
		Race();
		Assert.Equal(1, Of<MeshRenderer>("Banner").sortingOrder);
	}
}
