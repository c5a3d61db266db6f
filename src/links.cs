/*
 * Picks store links for the rate and more-games buttons and publishes them in static fields, so
 * other scripts can read them without a reference to this component. Awake chooses Android or
 * Amazon links from the inspector setting, then an iPhone player replaces them with App Store
 * links; Start repeats the same choice.
 */
using UnityEngine;

public class links : MonoBehaviour {

    public enum game_for {
        android,
        amazon
    }

    /// <summary>
    /// Set in the inspector; any value other than android selects the Amazon links.
    /// </summary>
    public game_for plate_form;
    private string android_app_link = "https://play.google.com/store/apps/details?id=com.example.game";

    /// <summary>
    /// Static, so every instance writes the same fields, and the last instance to run Awake or
    /// Start decides the values.
    /// </summary>
    public static string rate_us_link = string.Empty;
    public static string more_games_link = string.Empty;
    private string android_more_games = "https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID";
    public static string more_games_link1 = "https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID";
    public string ios_rate_app = "YOUR_IOS_APP_ID";
    public string ios_more_app = "YOUR_IOS_APP_ID";
    public static string privacy_link = "http://www.gamestudio.example/privacy.html";
    public static string fb_link = "https://www.facebook.com/gamestudio.example";
    private string amazon_app_link = "amzn://apps/android?p=com.example.game";
    private string amazon_more_games = "amzn://apps/android?p=com.example.game&showAll=1";

    private void Awake() {
        if (plate_form == game_for.android) {
            rate_us_link = android_app_link;
            more_games_link = android_more_games;
            // The Amazon branch leaves more_games_link1 at its initializer.
            more_games_link1 = android_more_games;
        }
        else {
            rate_us_link = amazon_app_link;
            more_games_link = amazon_more_games;
        }
        // Checked after the store branch, so on iPhone these links replace whichever store was
        // chosen.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            rate_us_link = "itms-apps://itunes.apple.com/app/id" + ios_rate_app;
            more_games_link = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
            more_games_link1 = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
        }
    }

    private void Start() {
        // Repeats Awake's choice, overwriting anything written to these statics between the two
        // calls.
        if (plate_form == game_for.android) {
            rate_us_link = android_app_link;
            more_games_link = android_more_games;
        }
        else {
            rate_us_link = amazon_app_link;
            more_games_link = amazon_more_games;
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            rate_us_link = "itms-apps://itunes.apple.com/app/id" + ios_rate_app;
            more_games_link = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
            more_games_link1 = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
        }
    }
}
