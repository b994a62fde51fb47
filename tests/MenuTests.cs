/*
 * Drives the menu through the host with taps, waits and direct prefs changes, then checks panels,
 * texts, prefs and mute states. Several tests write PlayerPrefs and call Host.Open again, so the
 * menu starts from those values; others load the race or broadcast quit to check what carries
 * across scenes.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void OpensOnFrontOrLevelSelectWithSavedMoneyAndSound() {
		// A fresh start is expected to record car 0 as owned.
		Assert.Equal("0", PlayerPrefs.GetString("BuyCar"));
		PlayerPrefs.SetInt("TotalMoney", 500);
		PlayerPrefs.SetInt("sound", 1);
		Host.Open();
		Assert.True(On("Front"));
		Assert.False(On("SelectLevel"));
		Assert.Equal("$500", Text("TotalMoneyFront"));
		Assert.Equal("$500", Text("TotalMoney_W"));
		Assert.True(Of<AudioSource>("Menu").mute);
		Assert.True(Of<AudioSource>("Music").mute);
		Assert.True(On("SoundOffB"));
		Assert.False(On("SoundOnB"));
		// With IsNext set, the reopened menu is expected to start on level select instead of the
		// front panel.
		PlayerPrefs.SetInt("IsNext", 1);
		Host.Open();
		Assert.False(On("Front"));
		Assert.True(On("SelectLevel"));
	}

	[Fact]
	public void MovesBetweenPanels() {
		Do("click Play.play");
		Assert.True(On("Select_Environment"));
		Assert.False(On("Front"));
		Do("click Play.BackBG");
		Assert.True(On("Front"));
		Assert.False(On("Select_Environment"));
		// Back from level select is expected to lead to the environment panel, not the front.
		Do("click Play.play", "click Play.LoadBG 0", "click Play.Back");
		Assert.True(On("Select_Environment"));
		Assert.False(On("SelectLevel"));
	}

	[Fact]
	public void ChoosingAnEnvironmentDrawsItsLevelLocks() {
		PlayerPrefs.SetInt("UnlockBG", 1);
		// In environment 1 with level 2 unlocked, levels 0 to 2 show open and level 3 locked;
		// choosing environment 3 afterwards is expected to leave those icons as they were.
		PlayerPrefs.SetInt("UnlockLevel1", 2);
		Do("click Play.play", "click Play.LoadBG 1");
		Assert.Equal(1, PlayerPrefs.GetInt("BG_No"));
		Assert.True(On("SelectLevel"));
		Assert.True(On("Unlock2"));
		Assert.False(On("Lock2"));
		Assert.True(On("Lock3"));
		Assert.False(On("Unlock3"));
		Do("click Play.Back", "click Play.LoadBG 3");
		Assert.True(On("Unlock2"));
		Assert.True(On("Lock3"));
	}

	[Fact]
	public void ChoosingALevelLoadsTheRace() {
		Do("click Play.LoadLevel 2");
		Assert.Equal(2, PlayerPrefs.GetInt("LoadLevelNo"));
		// The race is build index 1, and the chosen level's object is the one shown.
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(On("Level2"));
	}

	[Fact]
	public void CarShopBrowsesBetweenBothEnds() {
		Do("click Play.Cars", "click Play.CarSelect true");
		Assert.True(On("SelectCar"));
		Assert.True(On("Car"));
		Assert.False(On("Front"));
		Assert.False(On("Previous"));
		Assert.False(On("PurchaseButtonW"));
		// From car 0, four taps forward stop at car 3, so the last tap changes nothing; the price
		// is CarMoney[3] = 3000, and 120 frames bring the camera within 0.01 of Campos3.
		Do("click Play.CarSelect false", "click Play.CarSelect false", "click Play.CarSelect false", "click Play.CarSelect false");
		Assert.Equal(3, Of<Play>("Menu").tmpSelectedCar);
		Assert.False(On("Next"));
		Assert.True(On("Previous"));
		Assert.Equal("$3000", Text("Price"));
		Do("wait 2");
		Assert.True(Vector3.Distance(Find("Campos3").transform.position, Find("Cam").transform.position) < 0.01f);
	}

	[Fact]
	public void BuysACarOnlyWithEnoughMoney() {
		// With 1500, car 1 at 1000 leaves 500 and is added to BuyCar as "0,1"; car 2 at 2000 then
		// costs more than is left, so the error panel shows instead of the dialogue.
		PlayerPrefs.SetInt("TotalMoney", 1500);
		Host.Open();
		Do("click Play.Cars", "click Play.CarSelect false", "click Play.BuyWB");
		Assert.True(On("DIalogueBoxW"));
		Do("click Play.NoW");
		Assert.False(On("DIalogueBoxW"));
		Do("click Play.BuyWB", "click Play.YesW");
		Assert.Equal("$500", Text("TotalMoneyFront"));
		Assert.Equal("$500", Text("TotalMoney_W"));
		Assert.Equal(500, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal("0,1", PlayerPrefs.GetString("BuyCar"));
		Assert.False(On("PurchaseButtonW"));
		Assert.False(On("DIalogueBoxW"));
		Do("click Play.CarSelect false", "click Play.BuyWB");
		Assert.True(On("ErrorW"));
		Assert.False(On("DIalogueBoxW"));
		Do("click Play.CloseB");
		Assert.False(On("ErrorW"));
	}

	[Fact]
	public void LeavingTheShopKeepsOnlyAnOwnedCar() {
		PlayerPrefs.SetString("BuyCar", "0,1");
		// Leaving while car 2, which is not owned, is chosen saves no CarNo and returns the camera
		// to Campos0; leaving on car 1 saves it.
		Do("click Play.Cars", "click Play.CarSelect false", "click Play.CarSelect false", "click Play.SelectCarBack");
		Assert.False(PlayerPrefs.HasKey("CarNo"));
		Assert.True(On("Front"));
		Assert.Equal(Find("Campos0").transform.position, Find("Cam").transform.position);
		Do("click Play.Cars", "click Play.CarSelect false", "click Play.SelectCarBack");
		Assert.Equal(1, PlayerPrefs.GetInt("CarNo"));
	}

	[Fact]
	public void SoundSettingMutesMenuRaceAndAICars() {
		Do("click Play.SoundOn");
		Assert.True(Of<AudioSource>("Music").mute);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(On("SoundOffB"));
		// The sound setting is expected to carry into the race: its sources, the chosen car and
		// every selected AI are muted.
		var game = Race();
		Assert.True(game.a1.mute);
		Assert.True(game.BG.mute);
		Assert.True(game.SelectedCar.GetComponent<AudioSource>().mute);
		Assert.All(game.SelectedAI, ai => Assert.True(ai.GetComponent<PathFollowToScriptEditor>().A1.mute));
		Do("click Game_Manager.Home", "click Play.SoundOff");
		Assert.False(Of<AudioSource>("Music").mute);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void QuittingResetsIsNext() {
		PlayerPrefs.SetInt("IsNext", 1);
		// Quit is broadcast directly rather than through the host's quit command.
		Engine.Broadcast("OnApplicationQuit");
		Assert.Equal(0, PlayerPrefs.GetInt("IsNext"));
	}

	[Fact]
	public void LockUnlockScriptDrawsOnlyOpenEnvironments() {
		PlayerPrefs.SetInt("UnlockBG", 1);
		// Level 14 unlocked in environment 0 opens all 15 icons; choosing environment 3, beyond
		// UnlockBG 1, is expected to leave them unchanged.
		PlayerPrefs.SetInt("UnlockLevel0", 14);
		Do("click LockUnlockScript.UnlockLevel 0");
		for (int i = 0; i < 15; i++) {
			Assert.True(On("Unlock" + i));
			Assert.False(On("Lock" + i));
		}
		Do("click LockUnlockScript.UnlockLevel 3");
		Assert.True(On("Unlock14"));
		Assert.False(On("Lock14"));
	}
}
