/*
 * Sets up each test: resets the static state that outlives a scene reload (PlayerPrefs, time
 * scale, the ad counters) and reopens the menu, and gives name-based helpers that prefer an active
 * object of that name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on the menu from clean PlayerPrefs, and taps, waits and reports through the host.
public abstract class GameTest {
	protected GameTest() {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		GoogleMobileAd.IsInited = false;
		GoogleMobileAd.Interstitials = 0;
		Host.Open();
	}

	protected static void Do(params string[] lines) {
		foreach (var line in lines) Host.Do(line);
	}

	/// <summary>
	/// The click loads the race within the same command, so this returns whatever
	/// Game_Manager.GMInstance holds afterwards.
	/// </summary>
	protected static Game_Manager Race(int level = 0) {
		Do("click Play.LoadLevel " + level);
		return Game_Manager.GMInstance;
	}

	protected static GameObject Find(string name) => Engine.Find(name);
	protected static bool On(string name) => Find(name).activeInHierarchy;
	protected static string Text(string name) => Find(name).GetComponent<Text>().text;
	protected static T Of<T>(string name) => Find(name).GetComponent<T>();
	protected static bool Near(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 1e-3f;
}
