// Stand-in for the engine's bridge to the app's Android Java side, and for that side: every Java class name
// reaches the one host class below, a plain stand-in for the share panel, Google Play games, ads, billing
// and analytics, none of which is here.
using System;
using System.Reflection;

namespace UnityEngine {

	public class AndroidJavaClass {
		public AndroidJavaClass(string className) {
		}

		public void CallStatic(string methodName, params object[] args) {
			CallStatic<object>(methodName, args);
		}

		// Prints the call, then calls the host's public static method of exactly that name.
		public T CallStatic<T>(string methodName, params object[] args) {
			EngineHost.Print("AndroidJavaClass.CallStatic " + methodName + "(" + string.Join(", ", args) + ")");
			MethodInfo method = typeof(AndroidHost).GetMethod(methodName, BindingFlags.Public | BindingFlags.Static);
			if(method == null) {
				throw new MissingMethodException("AndroidHost", methodName);
			}
			return (T) method.Invoke(null, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	// Keeps the sign-in state, shows no ad and answers every purchase unpaid.
	public static class AndroidHost {
		internal static bool signedIn;

		public static void openSharePanel(string message) {
		}

		public static void leaderboardSignIn() {
			signedIn = true;
		}

		public static void leaderboardUserSignIn() {
			signedIn = true;
		}

		public static void googlePlayServicesSignOut() {
			signedIn = false;
		}

		public static bool isPlayerSignedIn() {
			return signedIn;
		}

		public static void showLeaderboard() {
		}

		public static void showAchievements() {
		}

		public static void reportAchievement(string achievement) {
		}

		public static void submitScore(int score) {
		}

		public static void logCrossPromotionSeen() {
		}

		public static void logCrossPromotionClicked(string link) {
		}

		public static void logLevelFinished(string level, int attempts, int doves) {
		}

		public static void logLevelStarted(string level) {
		}

		public static void loadAds() {
		}

		public static void displayInterstitial() {
			EngineHost.Print("no ad shown");
		}

		public static void removeAds() {
			EngineHost.Print("unpaid: nothing granted");
		}

		public static void trackEvent(string category, string action, string label) {
		}

		public static void trackEventWithValue(string category, string action, string label, long value) {
		}

		public static void reportScreenView(string screenName) {
		}

		public static void showExitConfirm() {
		}
	}
}
