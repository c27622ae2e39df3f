/*
 * Checks the range scene once Choose has picked a weapon: the magazine/reserve counts, reload
 * timing, firing, thrown and armed explosives, refill prompts and saving on the way out. Counts
 * start from the first-launch defaults unless a test writes prefs before Choose, and the range
 * reads them on load. Each delay is bracketed by two short waits, with one assertion before it
 * passes and one after.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The range, scene 1 (GunSelection), with each weapon as the picker chooses it.</summary>
public class RangeTests : Game {
	/// <summary>
	/// Looked up on each read, since each Choose loads a new range.
	/// </summary>
	Camera Camera { get { return Find("Camera").GetComponent<Camera>(); } }
	/// <summary>
	/// Reads the stored ints in key order, for comparing with an array literal.
	/// </summary>
	static int[] Prefs (params string[] keys) { return keys.Select(PlayerPrefs.GetInt).ToArray(); }

	[Fact]
	public void EachWeaponLoadsWithItsSavedCounts () {
		string[] weapons = { "M1911", "Shotgun", "Mp5", "Ak47", "M4", "Sniper", "MachineGun", "Greande(Clone)", "TimeBomb(Clone)" };
		// Magazine/reserve from the defaults, e.g. M1911RemainBullets 0 and M1911GunBullets 50
		// give 0/50; each explosive starts with 1 ready of 3.
		string[] counts = { "0/50", "0/21", "0/90", "0/90", "0/90", "0/15", "0/500", "1/3", "1/3" };
		for (int gun = 1; gun <= 9; gun++) {
			Choose(gun);
			// Exactly one of the nine weapon objects exists, the chosen one; the explosives appear
			// as clones.
			Assert.Equal(new[] { weapons[gun - 1] }, Host.Objects.Select(o => o.name).Where(weapons.Contains));
			Assert.Equal(counts[gun - 1], Counts());
			Assert.False(Find("AdvertismentPanl"));
			Do("key Escape");
		}
		// The machine gun's magazine is already 0 by default, so an empty reserve brings up the
		// refill panel as soon as the range loads.
		PlayerPrefs.SetInt("MGtotalBullets", 0);
		Choose(7);
		Assert.True(Find("AdvertismentPanl"));
	}

	[Fact]
	public void EachWeaponsCountsSurviveLeavingAndComingBack () {
		// Each is one reload from the defaults: the pistol's 0/50 moves ten rounds to give 10/40,
		// the sniper's 0/15 gives 10/5, and each explosive moves one from reserve, 1/3 to 2/2.
		string[] counts = { "10/40", "7/14", "30/60", "45/45", "30/60", "10/5", "250/250", "2/2", "2/2" };
		for (int gun = 1; gun <= 9; gun++) {
			Choose(gun);
			// Called directly rather than through reloadbutton; the 1.1 second wait lets the
			// reload land, which the machine gun test places between 0.9 and 1.1 seconds, before
			// Escape saves the counts.
			Range().ReloadButtonFnc();
			Do("wait 1.1", "key Escape");
			Choose(gun);
			Assert.Equal(counts[gun - 1], Counts());
			Do("key Escape");
		}
	}

	[Fact]
	public void PistolReloadsAndFires () {
		Choose(1);
		Assert.True(Find("ReloadText") && Find("reloadbutton"));
		Do("click reloadbutton");
		// The pistol's counts change on the click itself, with no wait.
		Assert.Equal("10/40", Counts());
		Assert.False(Find("ReloadText") || Find("reloadbutton"));
		// Holding for half a second still fires only one round.
		Do("press FireButton", "wait 0.5", "release FireButton");
		Assert.Equal("9/40", Counts());
		// Nine more single presses empty the magazine, which brings the reload prompt back.
		for (int i = 0; i < 9; i++) Do("press FireButton", "release FireButton");
		Assert.Equal("0/40", Counts());
		Assert.True(Find("ReloadText") && Find("reloadbutton"));
	}

	[Fact]
	public void MachineGunFiresWhileHeldAndReloads250 () {
		Choose(7);
		var sound = Find("MachineGun").GetComponent<AudioSource>();
		var flash = Find("MgMuzleFlash").GetComponent<MeshRenderer>();
		Do("press FireButton");
		// Pressing fire on an empty magazine plays the Empty clip.
		Assert.Equal("Empty", sound.played.name);
		// The second reload click adds no second load: after 0.9 seconds nothing has moved, and
		// 0.2 seconds more gives one load of 250.
		Do("release FireButton", "click reloadbutton", "click reloadbutton", "wait 0.9");
		Assert.Equal("0/500", Counts());
		Do("wait 0.2");
		Assert.Equal("250/250", Counts());
		Do("press FireButton");
		// The muzzle flash flips between consecutive frames while fire is held.
		bool lit = flash.enabled;
		Do("wait 0");
		Assert.NotEqual(lit, flash.enabled);
		Do("wait 0.5", "release FireButton");
		Assert.Equal("MgFire", sound.played.name);
		// Ten rounds left the magazine and each one threw a shell.
		Assert.Equal("240/250", Counts());
		Assert.Equal(10, Count("Shell(Clone)"));
		Do("key Escape");
		// A reserve smaller than a load is moved whole: 100 in reserve gives 100/0.
		PlayerPrefs.SetInt("MGRemainBullets", 0);
		PlayerPrefs.SetInt("MGtotalBullets", 100);
		Choose(7);
		Do("click reloadbutton", "wait 1.1");
		Assert.Equal("100/0", Counts());
	}

	[Fact]
	public void MachineGunRoundsFollowGameTime () {
		Choose(7);
		Do("click reloadbutton", "wait 1.1", "click SlowMotionOffButton", "press FireButton", "wait 1", "release FireButton");
		// Under slow motion the one-second hold fires 3 rounds; at normal speed the same hold
		// fires 17, taking 247 down to 230.
		Assert.Equal("247/250", Counts());
		Do("click SlowMotionOnbutton", "press FireButton", "wait 1", "release FireButton");
		Assert.Equal("230/250", Counts());
	}

	[Fact]
	public void GrenadeThrowsOnceExplodesAndReloadsOnceUntilAThrow () {
		Choose(8);
		// The throw plays the grenade clone's splint animation.
		Do("press FireButton", "wait 0.1", "release FireButton");
		Assert.Equal("splint", Find("Greande(Clone)").GetComponent<Animation>().playing);
		// The explosion comes between 1.9 and 2.0 seconds after the release, and the thrown clone
		// goes with it.
		Do("wait 1.8");
		Assert.Equal(0, Count("Explosion(Clone)"));
		Do("wait 0.1");
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.Equal(0, Count("Greande(Clone)"));
		Assert.Equal("0/3", Counts());
		// Reloading spawns a fresh grenade clone while the earlier explosion object is still
		// there.
		Do("click reloadbutton", "wait 0.2");
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.Equal(1, Count("Greande(Clone)"));
		// A second direct reload adds another clone, yet the counts show only one grenade taken
		// from 0/3.
		Range().ReloadButtonFnc();
		Do("wait 0");
		Assert.Equal(2, Count("Greande(Clone)"));
		Assert.Equal("1/2", Counts());
	}

	[Fact]
	public void TimeBombArmsOnceAndExplodesAfterTheCountdown () {
		PlayerPrefs.SetInt("RemainingTimeBomb", 0);
		PlayerPrefs.SetInt("TotalTimeBomb", 2);
		Choose(9);
		// Firing with nothing armed and then reloading must print no exception.
		Do("press FireButton", "release FireButton", "click reloadbutton");
		Assert.DoesNotContain("Exception", Said());
		// Arming shows the red plane, sets BombText and starts the Countdown clip.
		Do("press FireButton", "wait 0.1", "release FireButton");
		Assert.True(Find("RedPlane"));
		Assert.Equal("Armed", Find("BombText").GetComponent<TextMesh>().text);
		Assert.Equal("Countdown", Find("TimeBomb(Clone)").GetComponent<AudioSource>().played.name);
		// The blast comes between 2.8 and 3.0 seconds after the press.
		Do("wait 2.7");
		Assert.Equal(0, Count("Explosion(Clone)"));
		Do("wait 0.2");
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.Equal("0/1", Counts());
		Do("click reloadbutton", "wait 0.2");
		Assert.Equal("Not Armed", Find("BombText").GetComponent<TextMesh>().text);
		Assert.False(Find("RedPlane"));
		// Reload readies the last bomb, 0/1 to 1/0, and clears the armed display.
		Assert.Equal("1/0", Counts());
		// With the reserve at zero, the reload after this bomb explodes brings nothing and leaves
		// no bomb clone.
		Do("press FireButton", "release FireButton", "wait 3.1", "click reloadbutton");
		Assert.Equal("0/0", Counts());
		Assert.Equal(0, Count("TimeBomb(Clone)"));
	}

	[Fact]
	public void OutOfAmmoOffersARefillOrLeaves () {
		PlayerPrefs.SetInt("M1911RemainBullets", 1);
		PlayerPrefs.SetInt("M1911GunBullets", 0);
		Choose(1);
		// Firing the only round starts the refill prompt, which appears between 1.4 and 1.5
		// seconds later.
		Do("press FireButton", "release FireButton", "wait 1.4");
		Assert.False(Find("AdvertismentPanl"));
		Do("wait 0.1");
		Assert.True(Find("AdvertismentPanl"));
		Said();
		// With no rewarded ad ready, Yes shows an interstitial and puts 10 rounds in reserve.
		Do("click AdvertismentPanlYesButton");
		Assert.Equal("Interstitial ad shown\nInterstitial ad requested\n", Said());
		Assert.Equal("0/10", Counts());
		Assert.False(Find("AdvertismentPanl"));
		Do("key Escape");
		PlayerPrefs.SetInt("TotalGreande", 1);
		PlayerPrefs.SetInt("RemainingGreande", 0);
		Choose(8);
		// A press with no grenade ready must not throw an exception.
		Do("press FireButton", "release FireButton");
		Assert.DoesNotContain("Exception", Said());
		Do("click reloadbutton", "press FireButton", "release FireButton", "wait 2.1", "click reloadbutton");
		Assert.Equal("0/0", Counts());
		Assert.Equal(0, Count("Greande(Clone)"));
		// No sends the player back to the picker and saves both grenade counts as 0.
		Do("wait 1.5", "click AdvertismentPanlNoButton");
		Assert.Equal(0, Host.scene);
		Assert.Equal(new[] { 0, 0 }, Prefs("TotalGreande", "RemainingGreande"));
	}

	[Fact]
	public void RewardedAdGivesTheFullRefill () {
		PlayerPrefs.SetInt("MGtotalBullets", 0);
		Choose(7);
		// A ready rewarded ad makes Yes show it instead, refilling the full 500; afterwards the ad
		// is no longer ready.
		Advertisement.ready = true;
		Said();
		Do("click AdvertismentPanlYesButton");
		Assert.Equal("Rewarded ad shown\n", Said());
		Assert.Equal("0/500", Counts());
		Assert.False(Advertisement.IsReady());
	}

	[Fact]
	public void LeavingSavesTheCounts () {
		Choose(1);
		Do("click reloadbutton", "press FireButton", "release FireButton");
		Said();
		// Escape shows an interstitial and stores the magazine and reserve before loading the
		// picker.
		Do("key Escape");
		Assert.Contains("Interstitial ad shown", Said());
		Assert.Equal(0, Host.scene);
		Assert.Equal(new[] { 9, 40 }, Prefs("M1911RemainBullets", "M1911GunBullets"));
		Choose(1);
		// BackButton asks for a rating first, since RateUS is still 0; answering No also saves the
		// counts.
		Do("press FireButton", "release FireButton", "click BackButton");
		Assert.True(Find("RateUSPanel"));
		Do("click RateUsNoButton");
		Assert.Equal(0, Host.scene);
		Assert.Equal(8, PlayerPrefs.GetInt("M1911RemainBullets"));
	}

	[Fact]
	public void RatingOnceStopsTheRatePrompt () {
		Choose(2);
		Do("click reloadbutton", "click BackButton");
		Said();
		// Yes opens the rating link, stores RateUS as 1 and saves the shotgun's magazine, so the
		// next BackButton skips the prompt.
		Do("click RateUsYesButton");
		Assert.Equal("Opens https://store.example/rate\n", Said());
		Assert.Equal(new[] { 1, 7 }, Prefs("RateUS", "ShotGunRemainBullets"));
		Assert.Equal(0, Host.scene);
		Choose(2);
		Do("click BackButton");
		Assert.Equal(0, Host.scene);
	}

	[Fact]
	public void RangeSettings () {
		Choose(3);
		Assert.Equal(60, Camera.fieldOfView);
		// ZoomOffButton shows the slider, whose value becomes the field of view; ZoomOnButton
		// restores 60 and hides it again.
		Do("click ZoomOffButton", "slide zoomInSlider 40");
		Assert.Equal(40, Camera.fieldOfView);
		Do("click ZoomOnButton");
		Assert.Equal(60, Camera.fieldOfView);
		Assert.False(Find("zoomInSlider"));
		// Slow motion scales game time to 0.1.
		Do("click SlowMotionOffButton");
		Assert.Equal(0.1f, Time.timeScale);
		Do("click SlowMotionOnbutton");
		Assert.Equal(1, Time.timeScale);
		Do("click SettingButton", "click SoundOnButton", "click VibrationOnButton", "click SettingCloseButton");
		Assert.False(Find("SettingPanel"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(new[] { 0, 0 }, Prefs("Sound", "Vibration"));
		// The same 0.1 second hold on this gun prints vibrations in
		// VibrationOncePerPressForSingleShotsEveryFrameForAutomatics, so the silence here comes
		// from the Vibration setting.
		Do("press FireButton", "wait 0.1", "release FireButton");
		Assert.DoesNotContain("vibrates", Said());
	}

	[Fact]
	public void PistolFixedViewWinsOverTheSlider () {
		Choose(1);
		// The pistol opens with its own field of view and camera position and no slider;
		// ZoomOnButton returns to 35, not the 60 the Mp5 uses.
		Assert.Equal(35, Camera.fieldOfView);
		Assert.Equal(new Vector3(0.04f, 1.08f, 0.49f), Camera.transform.position);
		Assert.False(Find("zoomInSlider"));
		Do("click ZoomOffButton", "slide zoomInSlider 20");
		Assert.Equal(20, Camera.fieldOfView);
		Do("click ZoomOnButton");
		Assert.Equal(35, Camera.fieldOfView);
	}

	[Fact]
	public void VibrationOncePerPressForSingleShotsEveryFrameForAutomatics () {
		Choose(1);
		Said();
		Do("press FireButton", "wait 0.1", "release FireButton");
		// A single-shot press vibrates once, however long it is held.
		Assert.Single(Said().Split('\n'), "The phone vibrates");
		Do("key Escape");
		Choose(3);
		Said();
		Do("press FireButton", "wait 0.1", "release FireButton");
		// The automatic prints seven vibration lines over the same hold, even with its magazine at
		// 0.
		Assert.Equal(7, Said().Split('\n').Count(l => l == "The phone vibrates"));
	}
}
