/*
 * Tests the static Utils facade. Every wrapper call must produce exactly one CallStatic line in
 * the host log, in order, with its forwarded arguments. The sign-in flag must follow sign-in and
 * sign-out. GetCorner must derive the view corners from the camera's orthographic size and the
 * screen aspect.
 */
using UnityEngine;
using Xunit;

public class UtilsTests : SceneTest {
	
	[Fact]
	public void EachServiceReachesTheAndroidHostWithItsArguments() {
		// The service name is not forwarded: only the message reaches openSharePanel.
		Utils.SocialShare("twitter", "hello");
		Utils.SocialShareWithScreenshot("facebook", "look");
		Utils.GooglePlayServicesSignIn();
		Utils.GooglePlayServicesUserSignIn();
		Utils.GooglePlayServicesSignOut();
		Utils.ShowLeaderboard();
		Utils.ShowAchievements();
		Utils.ReportAchievement("first_flight");
		Utils.SubmitScore(42);
		Utils.LogCrossPromotionSeen();
		Utils.LogCrossPromotionClicked("link");
		Utils.LogLevelFinished("level 1", 3, 7);
		Utils.LogLevelStarted("level 2");
		// loadAds receives no argument, so the ad id is dropped.
		Utils.LoadAd("ad id");
		Utils.ShowAd();
		// RemoveAdsInApp and RestoreInApp both log removeAds().
		Utils.RemoveAdsInApp();
		Utils.RestoreInApp();
		Utils.AnalyticsEvent("game", "start", "menu");
		// The value reaches the host cut toward zero: 2.9 becomes 2 and -2.9 becomes -2.
		Utils.AnalyticsEventWithValue("game", "score", "best", 2.9);
		Utils.AnalyticsEventWithValue("game", "score", "worst", -2.9);
		Utils.AnalyticsScreenView("title");
		Utils.ShowExitConfirm();
		string[] expected = {
			"openSharePanel(hello)", "openSharePanel(look)", "leaderboardSignIn()", "leaderboardUserSignIn()",
			"googlePlayServicesSignOut()", "showLeaderboard()", "showAchievements()", "reportAchievement(first_flight)",
			"submitScore(42)", "logCrossPromotionSeen()", "logCrossPromotionClicked(link)", "logLevelFinished(level 1, 3, 7)",
			"logLevelStarted(level 2)", "loadAds()", "displayInterstitial()", "removeAds()", "removeAds()",
			"trackEvent(game, start, menu)", "trackEventWithValue(game, score, best, 2)", "trackEventWithValue(game, score, worst, -2)",
			"reportScreenView(title)", "showExitConfirm()"
		};
		// Keeps only the text after the last "CallStatic " (11 characters), which is the method
		// name and its arguments.
		Assert.Equal(expected, EngineHost.log.FindAll(line => line.Contains("CallStatic")).ConvertAll(line => line.Substring(line.LastIndexOf("CallStatic ") + 11)));
	}
	
	[Fact]
	public void IsPlayerSignedInFollowsSignInAndSignOut() {
		// A new test starts signed out. Either sign-in method sets the flag and sign-out clears
		// it.
		Assert.False(Utils.IsPlayerSignedIn());
		Utils.GooglePlayServicesSignIn();
		Assert.True(Utils.IsPlayerSignedIn());
		Utils.GooglePlayServicesSignOut();
		Assert.False(Utils.IsPlayerSignedIn());
		Utils.GooglePlayServicesUserSignIn();
		Assert.True(Utils.IsPlayerSignedIn());
	}
	
	[Fact]
	public void GetCornerComesFromTheCameraAndTheScreen() {
		GameObject camera = new GameObject("camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 2;
		Screen.width = 800;
		Screen.height = 400;
		// The half height is the orthographic size, 2, and the half width is 2 · 800/400 = 4, so
		// the corners lie at ±4, ±2.
		AssertNear(new Vector3(4, 2, 0), Utils.GetCorner(Utils.Corner.TopRight));
		AssertNear(new Vector3(-4, 2, 0), Utils.GetCorner(Utils.Corner.TopLeft));
		AssertNear(new Vector3(4, -2, 0), Utils.GetCorner(Utils.Corner.BottomRight));
		AssertNear(new Vector3(-4, -2, 0), Utils.GetCorner(Utils.Corner.BottomLeft));
	}
}
