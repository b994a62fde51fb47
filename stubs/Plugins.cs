// Stand-ins for the ad plug-in (GoogleMobileAd), the vehicle physics asset (vehicleController) and Unity's
// standard follow camera (UnityStandardAssets.Utility.SmoothFollow): no ad is shown, nothing drives and the
// camera is not moved by them. Each keeps what the game sets; the ads count the interstitials asked for.
using UnityEngine;

public static class GoogleMobileAd {
	public static bool IsInited;
	public static int Interstitials;
	public static void Init() => IsInited = true;
	public static void StartInterstitialAd() => Interstitials++;
}

public class vehicleController : MonoBehaviour {
	public float horsepower;
	public GameObject physicsBody, wheels, suspensionBody;
}

namespace UnityStandardAssets.Utility {
	public class SmoothFollow : MonoBehaviour {
		public Transform target;
	}
}
