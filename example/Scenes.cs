// The game's two scenes, built in code as the engine would load them: the objects that the scripts
// look up or are given, with the Inspector values that the scripts imply. Art and sound are blank
// placeholders: a clip is a name and a length. Buttons are named after the scripts' fields.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene into Host's object list while Host.Load has building set, so no Awake runs
/// until every object and field is in place; a builder wires scripts by field name through Set, and
/// Host.Asset takes prefab objects back out of the scene.
/// </summary>
public static class Scenes {
	/// <summary>The hold buttons of the range: finger down (true) and up (false).</summary>
	public static readonly Dictionary<string, Action<bool>> holds = new Dictionary<string, Action<bool>>();

	/// <summary>
	/// Must run before Host.Boot, because Load calls the builder stored for the index and an index
	/// with no builder throws.
	/// </summary>
	public static void Register () {
		Host.Register(0, Picker);
		Host.Register(1, Range);
	}

	/// <summary>Build index 0: the weapon picker.</summary>
	static void Picker () {
		var music = Make<AudioSource>("Music");
		music.gameObject.tag = "AudioSource";
		music.clip = Clip("Theme", 120);
		music.loop = true;
		music.Play();
		Make<GoogleAnalytics>("GoogleAnalytics");
		var gui = Make<GuiController>("GuiController");
		// Set matches these strings to GuiController's public fields exactly, spelling included; a
		// string with no such field is skipped without error.
		string[] weapons = { "M1911Button", "ShotguButton", "Mp5Button", "Ak47Button", "M4Button", "SniperButton", "MGButtton", "GreandButton", "TimeBombButton" };
		for (int i = 0; i < weapons.Length; i++) {
			// A fresh variable for each pass, so each lambda keeps its own number: the first
			// button selects gun 1 and the ninth, TimeBombButton, gun 9.
			int gun = i + 1;
			Button(gui, weapons[i], () => gui.GunSelect(gun));
		}
		foreach (var flag in new[] { "UkFlagImage", "UsFlagImage", "GermanyFlagImage", "SovitUnionFlagImage" }) {
			Set(gui, flag, Make<Image>(flag));
		}
		Button(gui, "PreviouButton", gui.PreviousButtonFnc);
		Button(gui, "NextButton", gui.NextButtonFnc);
		Set(gui, "MagazineText", Make<Text>("MagazineText"));
		Set(gui, "ModeText", Make<Text>("ModeText"));
		Button(gui, "MoreGamesButton", gui.MoreGamesButtonFnc);
		Button(gui, "PrivacyPolicyButton", gui.PrivacyPolicyButtonFnc);
		Button(gui, "RateUsButton", gui.RateUsButtonFnc);
		Button(gui, "ShowAdButton", gui.ShowAdFnc);
		Button(gui, "QuitButton", gui.QuitButtonFnc);
		Button(gui, "SettingButton", gui.SettingButtonFnc);
		var settings = Panel(gui, "SettingPanl");
		Button(gui, "VibrationOnButton", gui.VibrationOnButtonFnc, settings);
		// The off buttons start inactive themselves, so when a script shows the panel only the on
		// buttons and the close button appear until a script activates an off button.
		Button(gui, "VibrationOffButton", gui.VibrationOffButtonFnc, settings, false);
		Button(gui, "MusicOnButton", gui.MusicOnButtonFnc, settings);
		Button(gui, "MusicOffButton", gui.MusicOffButtonFnc, settings, false);
		Button(gui, "SoundOnButton", gui.SoundOnButtonFnc, settings);
		Button(gui, "SoundOffButton", gui.SoundOffButtonFnc, settings, false);
		Button(gui, "SettingCloseButton", gui.SettingCloseButtonFnc, settings);
		// Assigned after the objects but still during building, so the value is in place before
		// the script's Awake and Start run.
		gui.MoreGames = "https://games.example/more";
		gui.RateUs = "https://store.example/rate";
	}

	/// <summary>Build index 1: the range, with every weapon hidden until GunSelection shows the chosen one.</summary>
	static void Range () {
		Make<InputControl>("Player").gameObject.tag = "Player";
		var camera = Make<Camera>("Camera");
		camera.gameObject.tag = "camera";
		camera.transform.position = new Vector3(0, 1, 0);
		// Magazine sizes as the picker's MagazineText shows them; a fire rate for the automatic guns.
		// The guns come before GunSelection, so that it shows the counts of the frame's shots.
		var guns = new[] { Gun("M1911", 10, 0), Gun("Shotgun", 7, 0), Gun("Mp5", 30, 0.08f), Gun("Ak47", 45, 0.1f), Gun("M4", 30, 0.09f), Gun("Sniper", 10, 0) };
		var range = Make<GunSelection>("GunSelection");
		// Each gun goes into the field named like its object, M1911 through Sniper; the guns start
		// inactive, so they are absent from Host.Objects and GameObject.Find until a script shows
		// one.
		foreach (var gun in guns) Set(range, gun.gameObject.name, gun);
		// The first active gun, or null when none is shown; the button and hold lambdas test it
		// first, and the bool conversion treats null as false.
		Func<GunController> held = () => guns.FirstOrDefault(g => g.gameObject.activeInHierarchy);

		// Inactive like the guns; the controller maps triggers to the state names that Show
		// prints, and a trigger missing from it leaves the state as it was.
		var machineGun = Make<Animator>("MachineGun", null, false);
		machineGun.controller = new Dictionary<string, string> { { "Shoot", "MachineGin_shoot" }, { "DoOpen", "MachineGun_open" }, { "DoReload", "MachineGun_reload" } };
		Set(range, "MachineGun", machineGun);
		machineGun.gameObject.AddComponent<AudioSource>();
		// Made as children of the machine gun, so they are active only while it is.
		Set(range, "MgMuzleFlash", Make<MeshRenderer>("MgMuzleFlash", machineGun.gameObject));
		Set(range, "MgMuzleLight", Make<Light>("MgMuzleLight", machineGun.gameObject));
		range.MgParticle = Make<ParticleSystem>("MgParticle", machineGun.gameObject);
		range.shellEjectPosition = Make("ShellEjectPosition", machineGun.gameObject).transform;
		range.MgFireClip = Clip("MgFire");
		range.MgReloadClip = Clip("MgReload");
		range.EmptyClip = Clip("Empty");
		// Two separate prefab objects, each taken out of the scene by Host.Asset, so neither
		// updates nor shows until a copy is instantiated.
		range.shellPrefabRB = Shell();
		range.shellPrefabMesh = Shell();

		var grenade = Make<Animation>("Greande");
		grenade.clip = new AnimationClip("splint", 1);
		grenade.gameObject.AddComponent<AudioSource>();
		range.Greande = Host.Asset(grenade.gameObject);
		// Both fields hold the same three-second clip object.
		range.coundown = range.TimeebombClip = Clip("Countdown", 3);
		var bomb = Make<AudioSource>("TimeBomb").gameObject;
		// Each copy of the bomb gets RedPlane inactive and BombText reading Not Armed, because
		// Instantiate copies the children with their state.
		Make<MeshRenderer>("RedPlane", bomb, false);
		Make<TextMesh>("BombText", bomb).text = "Not Armed";
		range.TimeBomb = Host.Asset(bomb);
		var explosion = Make("Explosion");
		var particles = Make<ParticleSystem>("Particles", explosion).gameObject;
		// The Mesh setter stores a copy of this array.
		particles.AddComponent<ParticleSystemRenderer>().mesh = new Mesh { name = "Quad", vertices = new[] { new Vector3(-1, -1, 0), new Vector3(1, -1, 0), new Vector3(1, 1, 0), new Vector3(-1, 1, 0) } };
		particles.AddComponent<WFX_ParticleMeshBillboard>();
		range.ExplosionGameObject = Host.Asset(explosion);

		// A bottle flies across the line of fire: it is in it from 0.5 s to 1.5 s after its throw.
		var spawner = Make<Bottlemovment>("BottleSpawner");
		// If a ray leaves (0, 1, 0) along +z, it meets this collider of radius 0.5 at height 1.08
		// and depth 10 while the bottle's x is within about ±0.49, since 0.49² + 0.08² ≈ 0.25.
		spawner.transform.position = new Vector3(-1, 1.08f, 10);
		var bottle = Make<bmov>("Bottle");
		bottle.x = 1;
		// The Rigidbody makes Host move the bottle by its velocity each frame, the Collider lets
		// Physics.Raycast hit it and the MeshRenderer makes Show list it as seen.
		bottle.gameObject.AddComponent<Rigidbody>();
		bottle.gameObject.AddComponent<Collider>();
		bottle.gameObject.AddComponent<MeshRenderer>();
		spawner.bottle1 = Host.Asset(bottle.gameObject);
		var background = Make<backgroundmovments>("Background");
		background.backgroundSpriteRenderer = background.gameObject.AddComponent<Image>();
		// Three inactive images under Background; each gets a sprite named after its object, so
		// Show prints which sprite an image holds.
		background.backgroundSprites = new[] { "Sky", "Hills", "Dunes" }.Select(n => Make<Image>(n, background.gameObject, false)).ToArray();
		foreach (var image in background.backgroundSprites) image.sprite = new Sprite { name = image.gameObject.name };

		Set(range, "BulletslefText", Make<Text>("BulletslefText"));
		Set(range, "TotalammoText", Make<Text>("TotalammoText"));
		var reload = Make<Text>("ReloadText");
		reload.text = "Reload";
		Set(range, "ReloadText", reload);
		var slider = Make<Slider>("zoomInSlider");
		// Starts at 60, the stub camera's default field of view.
		slider.value = 60;
		range.zoomInSlider = slider;
		// The range's handler runs first, then the held gun's reload animation, skipped when no
		// gun is shown.
		Button(range, "reloadbutton", () => { range.ReloadButtonFnc(); if (held()) held().ReloadGunAnimation(); });
		Button(range, "ReadyButton", () => { if (held()) held().ReadyGunAnimation(); });
		// FireButton has no click listener; the press and release commands reach it through holds
		// instead.
		Make<Button>("FireButton");
		holds["FireButton"] = down => {
			// Fire1 is set before the gun is told; InputControl reads it in its Update on the
			// frame that follows the command.
			Host.Hold("Fire1", down);
			if (held() && down) held().FireAnimButton();
			if (held() && !down) held().OnReleasedButton();
		};
		Button(range, "ZoomOnButton", range.ZoomOnButtonFnc);
		Button(range, "ZoomOffButton", range.ZoomOffButtonFnc);
		Button(range, "SlowMotionOnbutton", range.SlowMotionOnFnc);
		Button(range, "SlowMotionOffButton", range.SlowMotionOffFnc);
		Button(range, "BackButton", range.BackButtonFnc).AddComponent<ButtonMove>();
		Button(range, "SettingButton", range.settingButtonFnc);
		var settings = Panel(range, "SettingPanel");
		// Unlike the picker, both sound and both vibration buttons start active under the panel.
		Button(range, "SoundOnButton", range.SoundOnButtonFnc, settings);
		Button(range, "SoundOffButton", range.SoundoffButtonFnc, settings);
		Button(range, "VibrationOnButton", range.VibrationOnButtonFnc, settings);
		Button(range, "VibrationOffButton", range.VibrationOffButtonFnc, settings);
		Button(range, "SettingCloseButton", range.SettingCloseButtonFnc, settings);
		var offer = Panel(range, "AdvertismentPanl");
		Button(range, "AdvertismentPanlYesButton", range.AdvertismentPanlYesButtonFnc, offer);
		Button(range, "AdvertismentPanlNoButton", range.AdvertismentPanlNoButtonFnc, offer);
		// No buttons of their own; Panel still fills the script's field so a script can show them.
		Panel(range, "AdvertismentFailureImage");
		Panel(range, "LoadingPanl");
		var rate = Panel(range, "RateUSPanel");
		Button(range, "RateUsYesButton", range.RateUsYesButtonFnc, rate);
		Button(range, "RateUsNoButton", range.RateUsNoButtonFnc, rate);
		range.RateUs = "https://store.example/rate";
	}

	static GunController Gun (string name, int magazineSize, float fireRate) {
		var weapon = Make<WeaponBehavior>(name, null, false);
		weapon.magazineSize = magazineSize;
		weapon.fireRate = fireRate;
		// A fire rate of 0 means semi-automatic: M1911, Shotgun and Sniper are, Mp5 at 0.08 is
		// not.
		weapon.semiAuto = fireRate == 0;
		// The Animation and AudioSource let Show list the gun as a weapon with what it played.
		weapon.gameObject.AddComponent<Animation>();
		weapon.gameObject.AddComponent<AudioSource>();
		var controller = weapon.gameObject.AddComponent<GunController>();
		controller.FireSound = Clip("Fire");
		controller.ReadySound = Clip("Ready");
		controller.ReloadSound = Clip("Reload");
		controller.EmptySound = Clip("Empty");
		controller.BurstSound = Clip("Burst");
		return controller;
	}

	static GameObject Shell () {
		var shell = Make<ShellDestroy>("Shell").gameObject;
		shell.AddComponent<Rigidbody>();
		shell.AddComponent<MeshRenderer>();
		return Host.Asset(shell);
	}

	static AudioClip Clip (string name, float length = 0.5f) {
		return new AudioClip(name, length);
	}

	/// <summary>
	/// The parent is set before SetActive so activeInHierarchy counts it; during building Wake does
	/// nothing, so no Awake runs here.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		var go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static T Make<T> (string name, GameObject parent = null, bool active = true) where T : Component, new() {
		return Make(name, parent, active).AddComponent<T>();
	}

	/// <summary>A panel, hidden until a script shows it.</summary>
	static GameObject Panel (MonoBehaviour script, string name) {
		// Starts inactive; buttons made as its children hide with it.
		var panel = Make<Image>(name, null, false);
		Set(script, name, panel);
		return panel.gameObject;
	}

	static GameObject Button (MonoBehaviour script, string name, Action click, GameObject parent = null, bool active = true) {
		var button = Make<Button>(name, parent, active);
		// The listener is added before Set, so the click works even when the script has no field
		// of that name.
		button.onClick.AddListener(click);
		Set(script, name, button);
		return button.gameObject;
	}

	/// <summary>Gives the script's field of that name the component, or its object.</summary>
	static void Set (MonoBehaviour script, string field, Component value) {
		// GetField finds only public fields, and with none of that name nothing is set; a
		// GameObject field gets the component's object, any other field the component itself.
		var f = script.GetType().GetField(field);
		if (f != null) f.SetValue(script, f.FieldType == typeof(GameObject) ? (object)value.gameObject : value);
	}
}
