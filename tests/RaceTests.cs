/*
 * Plays whole races through the GameTest helpers. PlayerPrefs set beforehand choose the money, car
 * and unlocks. Race() starts a level and returns the object whose SelectedAI list and flags are
 * inspected. Do() then scripts waits, clicks, collisions and triggers in order. The assertions
 * read back scene objects, UI texts and saved prefs, and a restart replaces
 * Game_Manager.GMInstance with a new instance.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class RaceTests : GameTest {
	[Fact]
	public void SetsUpTheSavedLevelEnvironmentCarAndAICars() {
		PlayerPrefs.SetInt("TotalMoney", 700);
		PlayerPrefs.SetInt("CarNo", 2);
		// Clicking LoadBG with 1 selects Environment1, and the test expects Sky1 and
		// exponential-squared fog to go with it.
		Do("click Play.LoadBG 1");
		var game = Race(4);
		Assert.True(On("Level4"));
		Assert.False(On("Level0"));
		Assert.True(On("Environment1"));
		Assert.False(On("Environment0"));
		Assert.Equal("Sky1", RenderSettings.skybox.name);
		Assert.Equal(FogMode.ExponentialSquared, RenderSettings.fogMode);
		Assert.True(On("Car2"));
		Assert.False(On("Car0"));
		Assert.Same(Find("Car2").transform, Of<SmoothFollow>("Cam").target);
		Assert.Equal(3, game.SelectedAI.Distinct().Count());
		// With CarNo 2 the player drives Car2, and AI2 is expected to be left out of the three
		// distinct AI picks.
		Assert.DoesNotContain(Find("AI2"), game.SelectedAI);
		var track = Find("Level4").transform.GetChild(0);
		// AI car l starts on child l of the track's fourth child and follows the path under child
		// l of its second child, with speed 12 - l, giving 12, 11 and 10.
		for (int l = 0; l < 3; l++) {
			var follow = game.SelectedAI[l].GetComponent<PathFollowToScriptEditor>();
			Assert.True(follow.gameObject.activeSelf);
			Assert.Equal(track.GetChild(3).GetChild(l).position, follow.transform.position);
			Assert.Same(track.GetChild(1).GetChild(l).GetComponent<EditorPathScript>(), follow.pathtofollow);
			Assert.Equal(12 - l, follow.speed);
		}
		Assert.Equal("$700", Text("TotalMoneyT"));
		Assert.True(GoogleMobileAd.IsInited);
	}

	[Fact]
	public void CountsDownThenStartsTheTimer() {
		var game = Race();
		// At 3.9 s the countdown is still showing and the RCC controls are hidden; by 4.5 s they
		// have swapped and the race timer is running.
		Do("wait 3.9");
		Assert.True(On("Count"));
		Assert.False(On("RCC"));
		Assert.True(game.CountDownOn);
		Do("wait 0.6");
		Assert.False(On("Count"));
		Assert.True(On("RCC"));
		Assert.False(game.CountDownOn);
		// Two more seconds move the timer from 00:01 to 00:03.
		Assert.Equal("00:01", Text("CountDown"));
		Do("wait 2");
		Assert.Equal("00:03", Text("CountDown"));
	}

	[Fact]
	public void AICarsDriveTheirWaypointsAndStopAtTheLastInLine() {
		var game = Race();
		var line = game.SelectedAI[0].GetComponent<PathFollowToScriptEditor>();
		var random = game.SelectedAI[1].GetComponent<PathFollowToScriptEditor>();
		// The second AI car runs in Random mode, to contrast with the first car, which keeps its
		// default mode.
		random.mode = PathFollowToScriptEditor.Mode.Random;
		Do("wait 4");
		// Once the countdown is over, the first car must gain more than 10 units of z in one
		// second.
		float start = line.transform.position.z;
		Do("wait 1");
		Assert.True(line.transform.position.z > start + 10);
		Do("wait 20");
		// Twenty seconds later the first car has reached paths[3], the last waypoint, within
		// reachdistance, and has stopped and disabled itself. The Random car is still driving,
		// with a waypoint id in 0..3.
		Assert.False(line.enabled);
		Assert.Equal(0, line.speed);
		Assert.True(Vector3.Distance(line.pathtofollow.paths[3].position, line.transform.position) <= line.reachdistance);
		Assert.True(random.enabled);
		Assert.InRange(random.currentwaypointid, 0, 3);
	}

	[Fact]
	public void AICarHittingThePlayerOrATyreSparksAndSounds() {
		var game = Race();
		var ai = game.SelectedAI[0];
		// There are three contacts: the player's body, its wheels and the sign. Only the first two
		// count, giving two HitE clones and two sounds, and the first clone sits at Car0's
		// position.
		Do("collide " + ai.name + " Car0", "collide " + ai.name + " Wheels0", "collide " + ai.name + " Sign");
		Assert.Equal(2, Engine.Objects.Count(o => o.name == "HitE(Clone)"));
		Assert.Equal(Find("Car0").transform.position, Find("HitE(Clone)").transform.position);
		Assert.Equal(2, ai.GetComponent<AudioSource>().played.Count);
	}

	[Fact]
	public void RankCountsAICarsBehindAndFlamesFollowTheThrottle() {
		Race();
		Do("wait 4.1");
		// Just after the countdown the player is ranked 1 of 4; after three seconds with no
		// throttle input, all three AI cars are ahead.
		Assert.Equal("1/4", Text("RankT"));
		Do("wait 3");
		Assert.Equal("4/4", Text("RankT"));
		Do("click Game_Manager.PointerDown");
		// Pressing the throttle shows the P1 and P2 flames, and releasing it hides them.
		Assert.True(On("P1"));
		Assert.True(On("P2"));
		Do("click Game_Manager.PointerUp");
		Assert.False(On("P1"));
		Assert.False(On("P2"));
	}

	[Fact]
	public void SteeringTurnsTheHandlebar() {
		Race();
		var bar = Find("Handlebar").transform;
		Do("click Game_Manager.PointerDownRight");
		// The handlebar copies the rotation of the Right, Left or Straight marker.
		Assert.Equal(Find("Right").transform.rotation, bar.rotation);
		Do("click Game_Manager.PointerUpRight");
		Assert.Equal(Find("Straight").transform.rotation, bar.rotation);
		Do("click Game_Manager.PointerDownLeft");
		Assert.Equal(Find("Left").transform.rotation, bar.rotation);
		Do("click Game_Manager.PointerUpLeft");
		Assert.Equal(Find("Straight").transform.rotation, bar.rotation);
	}

	[Fact]
	public void FinishingFirstOnTheNewestLevelPaysAndUnlocks() {
		PlayerPrefs.SetInt("TotalMoney", 50);
		var game = Race();
		Do("wait 5", "trigger Finish Car0");
		// Finishing turns on the fires, hides the controls and zeroes horsepower at once; the win
		// panel appears between 2.4 s and 2.6 s later.
		Assert.True(On("Fire0"));
		Assert.True(On("Fire1"));
		Assert.False(On("RCC"));
		Assert.Equal(0, Of<vehicleController>("Car0").horsepower);
		Do("wait 2.4");
		Assert.False(On("WinI"));
		Do("wait 0.2");
		Assert.True(On("WinI"));
		Assert.Equal("1", Text("PlayerRankT"));
		Assert.Equal(game.PlayerCompleteTime.ToString(), Text("CompleteTimeT"));
		// The race from Race() counts as the newest level here, so first place adds 100 (50
		// becomes 150), saves it and raises UnlockLevel0 to 1, while UnlockBG stays 0.
		Assert.Equal("$150", Text("TotalMoneyT"));
		Assert.Equal(150, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel0"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockBG"));
	}

	[Fact]
	public void OnlyFirstPlaceOnTheNewestLevelIsRewarded() {
		var game = Race();
		var ai = game.SelectedAI[0].GetComponent<PathFollowToScriptEditor>();
		Do("wait 5", "trigger Finish " + ai.name);
		// An AI car that finishes first takes rank 1 with a CompleteTime equal to TimeLeft, so the
		// player places second and gains no money or unlock.
		Assert.Equal(1, ai.Rank);
		Assert.Equal(game.TimeLeft, ai.CompleteTime);
		Do("trigger Finish Car0", "wait 3");
		Assert.Equal("2", Text("PlayerRankT"));
		Assert.True(On("WinI"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockLevel0"));
		// Raising UnlockLevel0 to 3 makes this level an older one, so winning it after a restart
		// gives rank 1 but no money and no change to the unlock count.
		PlayerPrefs.SetInt("UnlockLevel0", 3);
		Do("click Game_Manager.RestartB", "wait 5", "trigger Finish Car0", "wait 3");
		Assert.Equal("1", Text("PlayerRankT"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevel0"));
	}

	[Fact]
	public void WinningTheLastLevelOpensTheNextEnvironment() {
		// Winning level 14 with UnlockLevel0 at 14 shows $1500, raises UnlockLevel0 to 15 and sets
		// UnlockBG to 1.
		PlayerPrefs.SetInt("UnlockLevel0", 14);
		Race(14);
		Do("wait 5", "trigger Finish Car0", "wait 1");
		Assert.Equal("$1500", Text("MoneyText"));
		Assert.Equal(15, PlayerPrefs.GetInt("UnlockLevel0"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockBG"));
	}

	[Fact]
	public void FallingOffEndsTheRaceAndPutsAICarsBack() {
		var game = Race();
		var ai = game.SelectedAI[0];
		var follow = ai.GetComponent<PathFollowToScriptEditor>();
		Do("wait 6", "trigger Road " + ai.name);
		// An AI car touching Road is put back at its current waypoint with its speed reset to S,
		// following left on and physics non-kinematic, and the race goes on.
		Assert.Equal(follow.pathtofollow.paths[follow.currentwaypointid].position, ai.transform.position);
		Assert.Equal(follow.S, follow.speed);
		Assert.True(follow.enabled);
		Assert.False(ai.GetComponent<Rigidbody>().isKinematic);
		Assert.False(game.IsGameOver);
		// When the player touches Road, GameOver appears between 0.9 s and 1.1 s later with
		// timeScale at 0, and one more second brings one interstitial ad.
		Do("trigger Road Car0", "wait 0.9");
		Assert.False(On("GameOver"));
		Do("wait 0.2");
		Assert.True(On("GameOver"));
		Assert.Equal(0, Time.timeScale);
		Do("wait 1");
		Assert.Equal(1, GoogleMobileAd.Interstitials);
	}

	[Fact]
	public void PausesResumesRestartsAndLeaves() {
		var game = Race();
		Do("wait 5", "click Game_Manager.PauseB");
		var timer = Text("CountDown");
		Do("wait 2");
		Assert.True(On("PauseI"));
		Assert.Equal(0, Time.timeScale);
		// The timer text captured at pause must not change during two seconds at timeScale 0.
		Assert.Equal(timer, Text("CountDown"));
		Do("click Game_Manager.ResumeB");
		Assert.False(On("PauseI"));
		Assert.Equal(1, Time.timeScale);
		Do("click Game_Manager.RestartB");
		// A restart creates a new manager and returns to the countdown; NewLevel then opens level
		// select, and Home opens the front screen.
		Assert.NotSame(game, Game_Manager.GMInstance);
		Assert.True(On("Count"));
		Do("click Game_Manager.NewLevel");
		Assert.True(On("SelectLevel"));
		Assert.False(On("Front"));
		Race();
		Do("click Game_Manager.Home");
		Assert.True(On("Front"));
		Assert.False(On("SelectLevel"));
	}

	[Fact]
	public void ResetPutsTheCarUprightAndHigher() {
		Race();
		var vehicle = Of<vehicleController>("Car0");
		// Every part of the car is moved and tilted the same way, so the reset is checked on each
		// part.
		var parts = new[] { vehicle.gameObject, vehicle.physicsBody, vehicle.wheels, vehicle.suspensionBody };
		foreach (var part in parts) {
			part.transform.position = new Vector3(1, 2, 3);
			part.transform.rotation = Quaternion.Euler(40, 70, 20);
		}
		Do("click Game_Manager.ResetCar");
		foreach (var part in parts) {
			// Reset lifts each part by 5 (y goes from 2 to 7) and clears the pitch of 40 and the
			// roll of 20, so its up vector is world up, while the yaw of 70 is kept.
			Assert.True(Near(new Vector3(1, 7, 3), part.transform.position));
			Assert.True(Near(new Vector3(0, 1, 0), part.transform.rotation * new Vector3(0, 1, 0)));
			Assert.Equal(70, part.transform.eulerAngles.y, 2);
		}
	}

	[Fact]
	public void CameraSwitchesBetweenInCarAndFollow() {
		Race();
		var cam = Find("Cam").transform;
		var follow = cam.GetComponent<SmoothFollow>();
		// Each CamMode click toggles the camera: the first parents it to InCarCam with
		// SmoothFollow off, and the second unparents it at CarCamPos with SmoothFollow back on.
		Do("click Game_Manager.CamMode");
		Assert.Same(Find("InCarCam").transform, cam.parent);
		Assert.True(Near(Find("InCarCam").transform.position, cam.position));
		Assert.False(follow.enabled);
		Do("click Game_Manager.CamMode");
		Assert.Null(cam.parent);
		Assert.Equal(Find("CarCamPos").transform.position, cam.position);
		Assert.True(follow.enabled);
	}

	[Fact]
	public void BannerIdNamesSceneAndObject() {
		Race();
		// The string returned for the sceneBannerId click must end with the scene and object
		// names.
		Assert.EndsWith(": Race_GameManager", Host.Do("click Game_Manager.sceneBannerId"));
	}
}
