// Stand-in for the AppLovin ad SDK (not the SDK itself): every call is logged with its argument;
// no ad is ever shown.
using UnityEngine;

public static class AppLovin {
	public static void InitializeSdk () {
		Debug.Log ("AppLovin.InitializeSdk");
	}

	public static void SetHasUserConsent (string hasUserConsent) {
		Debug.Log ("AppLovin.SetHasUserConsent " + hasUserConsent);
	}

	public static void SetIsAgeRestrictedUser (string isAgeRestrictedUser) {
		Debug.Log ("AppLovin.SetIsAgeRestrictedUser " + isAgeRestrictedUser);
	}

	public static void ShowInterstitial () {
		Debug.Log ("AppLovin.ShowInterstitial");
	}
}
