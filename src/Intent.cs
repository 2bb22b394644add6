/*
 * Builds a SEND intent that carries the text as its plain-text extra, then has Unity's current
 * Android activity start it through the Java bridge. The setter calls all work on that one intent
 * object, and their return values are dropped.
 */
using UnityEngine;

/// <summary>
/// Opens Android's share sheet for a text.
/// </summary>
public static class Intent {

	public static void IntentShareText (string text) {
		AndroidJavaObject intent = new AndroidJavaObject ("android.content.Intent");
		intent.Call<AndroidJavaObject> ("setAction", "android.intent.action.SEND");
		intent.Call<AndroidJavaObject> ("setType", "text/plain");
		intent.Call<AndroidJavaObject> ("putExtra", "android.intent.extra.TEXT", text);
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity").Call ("startActivity", intent);
	}
}
