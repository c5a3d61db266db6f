/*
 * Drives the main menu and weapon selection through the command runner and checks panels by name,
 * texts, PlayerPrefs values and lines in the log. start gives a fresh install and restart a new
 * launch that keeps the saved values, so tests that save a value and then restart check what a
 * later launch does with it. Sounds, opened URLs, the share sheet, ads and quitting are checked
 * through the lines they write to the log.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class menu_tests : game {

	[Fact]
	public void the_sample_session_reaches_the_game_scene_with_the_chosen_level_and_weapon(){
		// reset is used rather than start because Program.Main runs here, reading its commands one
		// per line from the StringReader set as standard input.
		reset();
		Console.SetIn(new StringReader("camera play_btn_presssed\ncamera level_btn_pressed 2\nWeapon_Selection next_weapon_btn_click 2\nWeapon_Selection next_pressed\nwait 0.1\nshow\n"));
		Program.Main();
		Assert.Contains("scene 1 loaded", log);
		Assert.Contains("start_panel/level: 2", log);
		// The \r characters are removed so that the check holds whichever line ending the platform
		// writes.
		Assert.Contains("environment_2(Clone)\n", log.Replace("\r", ""));
		Assert.Contains("player_2(Clone)\n", log.Replace("\r", ""));
	}

	[Fact]
	public void a_first_start_seeds_the_defaults_and_a_second_keeps_them(){
		// A fresh install shows 10 coins, marks Playing_first_time, sets armour_selected to -1 and
		// has no adv_panel; after restart the saved 25 coins show and adv_panel appears.
		start();
		Assert.Equal("10", text("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Playing_first_time"));
		Assert.Equal(-1, PlayerPrefs.GetInt("armour_selected"));
		Assert.NotNull(find("main_menu_panel"));
		Assert.NotNull(find("menu_environment"));
		Assert.Null(find("adv_panel"));
		PlayerPrefs.SetInt("total_coins", 25);
		restart();
		Assert.Equal("25", text("coins"));
		Assert.NotNull(find("adv_panel"));
	}

	[Fact]
	public void play_opens_the_level_list(){
		start();
		// Play swaps the main menu and logo for the level list and plays a click.
		run("camera play_btn_presssed");
		Assert.NotNull(find("level_selection_panel"));
		Assert.Null(find("main_menu_panel"));
		Assert.Null(find("logo"));
		Assert.Contains("sound: click", log);
	}

	[Fact]
	public void a_level_pick_shows_the_saved_weapon_and_its_character(){
		start();
		// The saved weapon 2 decides the gun and character shown and is written to current_weapon;
		// a saved 5 instead gives gun_1 and a current_weapon of 1 on the next pick.
		game_data.Instance.set_ist_weapon_no(2);
		run("camera play_btn_presssed", "camera level_btn_pressed 3");
		Assert.Equal(3, GameManager.level_no);
		Assert.Null(find("level_selection_panel"));
		Assert.NotNull(find("gun_2"));
		Assert.Null(find("gun_1"));
		Assert.NotNull(find("john"));
		Assert.Equal(2, PlayerPrefs.GetInt("current_weapon"));
		game_data.Instance.set_ist_weapon_no(5);
		run("Weapon_Selection back_pressed", "camera level_btn_pressed 3");
		Assert.NotNull(find("gun_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("current_weapon"));
	}

	[Fact]
	public void a_weapon_switch_shows_that_gun_and_character_and_wraps_past_the_last(){
		start();
		// Clicking weapon 2 shows gun_2 and john, with his button sprite lit and roger's dimmed;
		// clicking 3 wraps back to gun_1 and roger.
		run("camera level_btn_pressed 1", "Weapon_Selection next_weapon_btn_click 2");
		Assert.NotNull(find("gun_2"));
		Assert.Null(find("gun_1"));
		Assert.NotNull(find("john"));
		Assert.Equal("john_visible", get<Image>("john_button").sprite.name);
		Assert.Equal("roger_dim", get<Image>("roger_button").sprite.name);
		run("Weapon_Selection next_weapon_btn_click 3");
		Assert.NotNull(find("gun_1"));
		Assert.Null(find("gun_2"));
		Assert.NotNull(find("roger"));
	}

	[Fact]
	public void buying_a_weapon_takes_its_price_and_with_too_few_coins_is_refused(){
		start();
		// From the starting 10 coins a purchase leaves 2, so the price is 8; it unlocks weapon 1
		// and makes it the selected weapon.
		run("camera level_btn_pressed 1", "Weapon_Selection buy_weapon price");
		Assert.Equal("2", text("weapon_coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("weapons_unlocked_1"));
		Assert.Equal(1, game_data.Instance.get_ist_weapon_no());
		// A second try with 2 coins keeps them, shows not_enough_coins and brings out no
		// character.
		run("Weapon_Selection buy_weapon price");
		Assert.Equal(2, PlayerPrefs.GetInt("total_coins"));
		Assert.NotNull(find("not_enough_coins"));
		Assert.Null(find("roger"));
	}

	[Fact]
	public void back_buttons_return_to_the_panel_before(){
		start();
		// Each back button reopens the panel before it; leaving weapon selection also takes away
		// its character.
		run("camera play_btn_presssed", "camera back_of_level_selection_pressed");
		Assert.NotNull(find("main_menu_panel"));
		Assert.Null(find("level_selection_panel"));
		run("camera setting_btn_pressed", "camera back_of_setting_pressed");
		Assert.NotNull(find("main_menu_panel"));
		Assert.Null(find("setting_menu_panel"));
		run("camera play_btn_presssed", "camera level_btn_pressed 1", "Weapon_Selection back_pressed");
		Assert.NotNull(find("level_selection_panel"));
		Assert.Null(find("Weapon_Selection"));
		Assert.Null(find("roger"));
	}

	[Fact]
	public void music_and_sound_settings_are_stored_and_sound_off_silences_clicks(){
		start();
		// A "yes" in Music means muted, and the icon turns red while muted and white again once
		// unmuted.
		run("camera setting_btn_pressed", "camera music_clicked_off music_mute");
		Assert.Equal("yes", PlayerPrefs.GetString("Music"));
		Assert.True(GameManager1.isMusicMute);
		Assert.Equal(Color.red, get<Image>("music_mute").color);
		run("camera music_clicked_on music_unmute");
		Assert.Equal("no", PlayerPrefs.GetString("Music"));
		Assert.Equal(Color.white, get<Image>("music_mute").color);
		run("camera sound_clicked_On sound_mute");
		// clicks is read after sound is turned off, so an equal count later means the back press
		// made no click.
		int clicks = count("sound: click");
		run("camera back_of_setting_pressed");
		Assert.Equal("yes", PlayerPrefs.GetString("Sound"));
		Assert.Equal(clicks, count("sound: click"));
		// After restart, the stored "yes" in Sound still silences the click of play.
		restart();
		run("camera play_btn_presssed");
		Assert.Equal(clicks, count("sound: click"));
		// Once sound is back on, the whole sequence adds exactly one click.
		run("camera back_of_level_selection_pressed", "camera setting_btn_pressed", "camera sound_clicked_off sound_unmute", "camera back_of_setting_pressed");
		Assert.Equal(clicks + 1, count("sound: click"));
	}

	[Fact]
	public void the_language_panel_toggles_and_a_pick_is_kept(){
		start();
		// The same command opens and closes the panel; picking language 2 stores it, closes the
		// panel and leaves the main menu shown.
		run("camera language_change true");
		Assert.NotNull(find("languages_panel"));
		run("camera language_change true");
		Assert.Null(find("languages_panel"));
		Assert.Null(find("language_flags"));
		run("camera language_change true", "camera language_selection_panel 2");
		Assert.Equal(2, language_changer.language_number);
		Assert.Equal(2, PlayerPrefs.GetInt("language_selected"));
		Assert.Null(find("languages_panel"));
		Assert.NotNull(find("main_menu_panel"));
	}

	[Fact]
	public void exit_offers_the_rate_panel_then_the_share_panel_and_quits(){
		start();
		// Exit offers the rate panel first; once rate_us_pressed is saved it shows the share panel
		// instead, and closing the main menu quits.
		run("camera exit");
		Assert.NotNull(find("rate_us_panel"));
		Assert.Null(find("share_panel"));
		PlayerPrefs.SetInt("rate_us_pressed", 1);
		run("camera exit");
		Assert.NotNull(find("share_panel"));
		run("camera close_main_menu_pressed");
		Assert.Contains("quit", log);
	}

	[Fact]
	public void links_are_the_store_s_of_the_platform(){
		start();
		run("camera rate_us_btn_pressed", "camera more_game_pressed", "camera privacy_btn");
		Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.game", log);
		Assert.Contains("open url: https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID", log);
		Assert.Contains("open url: " + links.privacy_link, log);
		// reset sets Android, but restart keeps the platform set here, so both the rate and the
		// more-games buttons open the same App Store link, counted twice.
		Application.platform = RuntimePlatform.IPhonePlayer;
		restart();
		run("camera rate_us_btn_pressed", "camera open_more_games1");
		Assert.Equal(2, count("open url: itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID"));
	}

	[Fact]
	public void share_hands_the_game_s_link_to_the_share_sheet(){
		start();
		// Share hands the Play Store link to the share sheet and hides the logo.
		run("camera share_game");
		Assert.Contains("share sheet: https://play.google.com/store/apps/details?id=com.example.game", log);
		Assert.Null(find("logo"));
	}

	[Fact]
	public void store_panels_open_and_close(){
		start();
		// Opening one store panel and then another leaves only the second shown.
		run("camera open_store_panel");
		Assert.NotNull(find("store_panel"));
		run("camera close_store_panel", "camera open_nec_panel");
		Assert.Null(find("store_panel"));
		Assert.NotNull(find("nec_panel"));
	}

	[Fact]
	public void an_ad_shows_only_while_ads_are_not_bought(){
		start();
		run("camera show_ads");
		Assert.Equal(1, count("an ad shows"));
		PlayerPrefs.SetInt("ads_bought", 1);
		restart();
		run("camera show_ads");
		Assert.Equal(1, count("an ad shows"));
	}

	[Fact]
	public void remove_ads_is_refused_unpaid_and_when_paid_stops_the_ads(){
		start();
		run("camera remove_ads", "camera show_ads");
		Assert.Contains("remove ads: not paid", log);
		Assert.Equal(1, count("an ad shows"));
		get<ads_manager>("ads_obj").payment_accepted = true;
		run("camera remove_ads", "camera show_ads");
		Assert.Equal(1, PlayerPrefs.GetInt("ads_bought"));
		Assert.Equal(1, count("an ad shows"));
	}

	[Fact]
	public void coins_credited_in_the_menu_show_at_once(){
		start();
		// The menu coin text goes from the starting 10 to 15 as soon as 5 are credited.
		run("purchase_succeeded set_coins_value 5");
		Assert.Equal("15", text("coins"));
	}

	[Fact]
	public void only_the_chosen_character_shows(){
		start();
		// Choosing character 2 shows john alone; off_all_characters hides him too.
		run("character_main_menu make_character_on 2");
		Assert.NotNull(find("john"));
		Assert.Null(find("roger"));
		run("character_main_menu off_all_characters");
		Assert.Null(find("john"));
	}

	[Fact]
	public void the_more_games_button_at_the_centre_grows_and_the_others_stay_small(){
		start();
		// After a second, more_game_0 has grown to scale 0.3 while more_game_2 is still at 0.2.
		run("wait 1");
		Assert.Equal(0.3f, get<Button>("more_game_0").transform.localScale.x, 3);
		Assert.Equal(0.2f, get<Button>("more_game_2").transform.localScale.x, 3);
	}
}
