/*
 * Drives the weapon picker scene through the Game harness: each test starts on a fresh prefs file,
 * sends clicks, keys and waits as text commands, then checks which objects exist, the stored
 * prefs, the scene index and the printed output. Choose steps forward from the first weapon, so
 * tests that leave the range with Escape rely on the picker reopening at weapon 1. Said clears the
 * captured output, so a test calls it before a step to check only that step's lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The weapon picker, scene 0 (GuiController).</summary>
public class PickerTests : Game {
	/// <summary>
	/// Looked up on each read, so it still finds the live object after Program.Start runs again.
	/// </summary>
	AudioSource Music { get { return Find("Music").GetComponent<AudioSource>(); } }

	[Fact]
	public void FirstLaunchSeedsEveryDefault () {
		// Values pair by position with the key names; the prefs file is new, so they are what the
		// first launch stores.
		Assert.Equal(new[] { 1, 1, 1, 50, 0, 21, 90, 90, 90, 15, 500, 0, 1, 3, 1, 3, 0 }, new[] { "Music", "Sound", "Vibration", "M1911GunBullets", "M1911RemainBullets", "ShotGunBullets", "MP5GunBullets", "AK47GunBullets", "M4GunBullets", "SniperGunBullets", "MGtotalBullets", "MGRemainBullets", "RemainingGreande", "TotalGreande", "RemainingTimeBomb", "TotalTimeBomb", "RateUS" }.Select(PlayerPrefs.GetInt));
		Do("click SettingButton");
		Assert.True(Find("VibrationOnButton") && Find("MusicOnButton") && Find("SoundOnButton"));
		Assert.False(Find("VibrationOffButton") || Find("MusicOffButton") || Find("SoundOffButton"));
		Assert.False(Music.mute);
	}

	[Fact]
	public void NextAndPreviousStepThroughTheNineWeapons () {
		var shown = new[] {
			"M1911Button UsFlagImage 10 Semi Auto", "ShotguButton GermanyFlagImage 7 Auto", "Mp5Button GermanyFlagImage 30 Burst and Auto",
			"Ak47Button SovitUnionFlagImage 45 Auto and Burst", "M4Button UsFlagImage 30 Auto and Burst", "SniperButton UkFlagImage 10 Semi Auto",
			"MGButtton UsFlagImage 100 Fully Auto", "GreandButton UkFlagImage 0 Manual", "TimeBombButton UsFlagImage 0 Manual" };
		Assert.Contains("PreviouButton (button, can't be clicked)", Show());
		foreach (var weapon in shown) {
			// Joins, in host order, the names of every weapon button and flag image present, so a
			// second visible button or flag makes the string differ.
			Assert.Equal(weapon, string.Join(" ", Host.Objects.Where(o => Weapons.Contains(o.name) || o.name.EndsWith("FlagImage")).Select(o => o.name)) + " " + Text("MagazineText") + " " + Text("ModeText"));
			Do("click NextButton");
		}
		// The last Next click is made on the ninth weapon, which refuses it.
		Assert.Contains("NextButton can't be clicked", Said());
		Do("click PreviouButton");
		// Previous from the ninth weapon shows the eighth.
		Assert.True(Find("GreandButton"));
	}

	string Show () {
		Said();
		Do("show");
		return Said();
	}

	[Fact]
	public void EachWeaponButtonStoresItsGunAndLoadsTheRange () {
		Do("click ShowAdButton");
		for (int gun = 1; gun <= 9; gun++) {
			Said();
			Choose(gun);
			Assert.Contains("Analytics screen: Gun Num" + gun + "\nInterstitial ad shown\nInterstitial ad requested\n", Said());
			Assert.Equal(gun, PlayerPrefs.GetInt("Gun"));
			Assert.Equal(1, Host.scene);
			// Escape returns to the picker for the next pick.
			Do("key Escape");
		}
	}

	[Fact]
	public void SettingsSwapStoreAndComeBack () {
		Do("click M1911Button", "key Escape", "click SettingButton", "click VibrationOnButton", "click MusicOnButton", "click SoundOnButton");
		Assert.True(Music.mute);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { "Vibration", "Music", "Sound" }.Select(PlayerPrefs.GetInt));
		Do("click SettingCloseButton");
		Assert.False(Find("SettingPanl"));
		// Relaunching on the same prefs file checks that the three choices were stored, not only
		// shown.
		Program.Start();
		Do("click SettingButton");
		Assert.True(Find("VibrationOffButton") && Find("MusicOffButton") && Find("SoundOffButton") && Music.mute);
		Assert.False(Find("VibrationOnButton") || Find("MusicOnButton") || Find("SoundOnButton"));
		Do("click MusicOffButton");
		Assert.False(Music.mute);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
	}

	[Fact]
	public void LinksAdAndQuit () {
		Do("click MoreGamesButton", "click PrivacyPolicyButton", "click RateUsButton", "click ShowAdButton");
		Assert.Contains("Opens https://games.example/more\nOpens https://privacy.example/policy\nOpens https://store.example/rate\n", Said());
		Do("click ShowAdButton");
		Assert.Equal("Interstitial ad shown\nInterstitial ad requested\n", Said());
		Do("click QuitButton");
		Assert.True(Host.quit);
		Assert.Equal("The game quits\n", Said());
	}
}
