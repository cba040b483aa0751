/*
 * Static helpers, most of which forward to a static method of the same Java class through Unity's
 * Android bridge. Each such call creates a new AndroidJavaClass handle and passes its arguments
 * straight through. A few members have empty bodies or return a constant. GetCorner and
 * GetSpriteRenderer are plain Unity helpers for camera extents and sprite lookup.
 */
using UnityEngine;

public class Utils : MonoBehaviour {
	
    /// <summary>
    /// Selects which view corner GetCorner returns.
    /// </summary>
    public enum Corner { TopRight, TopLeft, BottomRight, BottomLeft }
    
    /* Social Share */
	
    public static void SocialShare(string service, string message) {
		// Only message is passed on; SocialShareWithScreenshot makes the same call.
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("openSharePanel", message);
	}
    
	public static void SocialShareWithScreenshot(string service, string message) {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("openSharePanel", message);
	}
	
	/* Game services */
    
    public static void GooglePlayServicesSignIn() {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		// GooglePlayServicesUserSignIn below calls a different Java method, leaderboardUserSignIn.
		javaObject.CallStatic("leaderboardSignIn");
    }
	
	public static void ShowLeaderboard() {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("showLeaderboard");
	}
	
	public static void ShowAchievements() {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("showAchievements");
	}
	
	public static void ReportAchievement(string achievement) {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("reportAchievement", achievement);
	}
	
    public static void SubmitScore(int score) {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("submitScore", score);
    }
	
	/* Cross Promotion */
	
	public static void LogCrossPromotionSeen() {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("logCrossPromotionSeen");
    }
	
	public static void LogCrossPromotionClicked(string link) {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
			javaObject.CallStatic("logCrossPromotionClicked", link);
    }
	
	/* Logging */
	
	public static void LogLevelFinished(string level, int attempts, int doves) {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		// Arguments reach Java in this order: level, attempts, doves.
		javaObject.CallStatic("logLevelFinished", level, attempts, doves);
    }
	
	public static void LogLevelStarted(string level) {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("logLevelStarted", level);
    }
	
	/* Ads */
	
	public static void RemoveAds() {
	}
	
    public static void LoadAd(string adId) {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("loadAds");
    }
	
	public static void ShowAd() {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("displayInterstitial");
	}
    
    public static bool IsAdLoaded() {
		// Returns true without consulting the Java side; IsAdDisplayed does the same.
		return true;
    }
    
    public static bool IsAdDisplayed() {
		return true;
    }
	
	public static void RemoveAdsInApp() {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		// RestoreInApp below calls this same Java method.
		javaObject.CallStatic("removeAds");
    }
    
    public static void FetchInAppProducts() {
    }
	
	public static void RestoreInApp() {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("removeAds");
    }
	
	public static void RetrieveFriendsInfo() {
    }
	
	/* Analytics */
    
    public static void StartAnalytics() {
    }
    
    public static void AnalyticsEvent(string category, string action, string label) {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("trackEvent", category, action, label);
	}
    
    public static void AnalyticsEventWithValue(string category, string action, string label, double value) {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		// The cast to long drops the fraction, so 3.9 is sent as 3 and -3.9 as -3.
		javaObject.CallStatic("trackEventWithValue", category, action, label, (long) value);
	}
    
    public static void AnalyticsScreenView(string screenName) {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("reportScreenView", screenName);
	}
    
    public static bool IsPlayerSignedIn() {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		// The only wrapper here that returns a value from Java, read as a bool.
		return javaObject.CallStatic<bool>("isPlayerSignedIn");
	}
	
	public static void GooglePlayServicesUserSignIn() {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("leaderboardUserSignIn");
    }
	
	public static void GooglePlayServicesSignOut() {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("googlePlayServicesSignOut");
    }
	
    public static void ShowExitConfirm() {
		AndroidJavaClass javaObject = new AndroidJavaClass("com.ralnozo.endlessdoves.Main");
		javaObject.CallStatic("showExitConfirm");
	}
    
    /* Helper functions */
    
    public static Vector2 GetCorner(Corner corner) {
        // Returns offsets from the camera's centre and ignores the camera's position.
        // orthographicSize is half the view height, and it is scaled by width/height to give the
        // half width. For example, size 1.6 on 1920 x 1080 gives about (±2.84, ±1.6). Multiplying
        // before dividing keeps the arithmetic in float.
        switch(corner) {
            case Corner.TopRight:   return new Vector2(Camera.main.orthographicSize * Screen.width / Screen.height, Camera.main.orthographicSize);
            case Corner.TopLeft:    return new Vector2(-Camera.main.orthographicSize * Screen.width / Screen.height, Camera.main.orthographicSize);
            case Corner.BottomRight:    return new Vector2(Camera.main.orthographicSize * Screen.width / Screen.height, -Camera.main.orthographicSize);
            case Corner.BottomLeft:    return new Vector2(-Camera.main.orthographicSize * Screen.width / Screen.height, -Camera.main.orthographicSize);
            default : return Vector2.zero;
        }
    }
    
    public static SpriteRenderer GetSpriteRenderer(GameObject obj) {
        // The as cast gives null when the renderer is not a SpriteRenderer.
        return obj.renderer as SpriteRenderer;
    }

}
