// The start: does the engine host's part for the game's two scenes, then reads one command a line
// until the input ends or the game quits. Each command is followed by one frame; show prints what
// that frame shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>The length of a frame, in real seconds.</summary>
	public const float FrameLength = 0.02f;
	const string Usage = "Commands: click NAME, press NAME, release NAME, key Escape, slide NAME VALUE, wait SECONDS, show";

	public static void Main () {
		Start();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>Launches the game on the picker, as the phone does.</summary>
	public static void Start () {
		Scenes.Register();
		Host.Boot(0);
		Step();
	}

	public static void Run (string line) {
		var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		var name = words.Length > 1 ? words[1] : "";
		var target = GameObject.Find(name);
		float number;
		float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		KeyCode key;
		switch (words[0]) {
		case "click":
			var button = target ? target.GetComponent<Button>() : null;
			if (button && button.interactable) Try(button.onClick.Invoke);
			else Console.WriteLine(name + " can't be clicked");
			break;
		case "press":
		case "release":
			Action<bool> hold;
			if (target && Scenes.holds.TryGetValue(name, out hold)) Try(() => hold(words[0] == "press"));
			else Console.WriteLine(name + " can't be pressed");
			break;
		case "key":
			if (Enum.TryParse(name, out key)) Host.Press(key);
			break;
		case "slide":
			var slider = target ? target.GetComponent<Slider>() : null;
			if (slider) slider.value = number;
			else Console.WriteLine(name + " can't be slid");
			break;
		case "wait":
			for (int i = (int)Math.Round(number / FrameLength); i > 0; i--) Step();
			break;
		case "show":
			Step();
			Show();
			return;
		default:
			Console.WriteLine(Usage);
			return;
		}
		Step();
	}

	/// <summary>One frame; a scene that it loads gets its first frame too, so it shows before the next command.</summary>
	static void Step () {
		if (Host.Frame(FrameLength)) Host.Frame(FrameLength);
	}

	/// <summary>A click's handler throwing is logged and the game goes on, as in the engine.</summary>
	static void Try (Action action) {
		try { action(); }
		catch (Exception e) { Debug.LogException(e); }
	}

	/// <summary>Prints the loaded scene and each active object that shows something.</summary>
	static void Show () {
		Console.WriteLine("Scene " + Host.scene);
		foreach (var go in Host.Objects) {
			var text = go.GetComponent<Text>();
			var mesh = go.GetComponent<TextMesh>();
			var button = go.GetComponent<Button>();
			var slider = go.GetComponent<Slider>();
			var renderer = go.GetComponent<MeshRenderer>();
			var camera = go.GetComponent<Camera>();
			var image = go.GetComponent<Image>();
			if (text) Console.WriteLine(go.name + ": " + text.text);
			else if (mesh) Console.WriteLine(go.name + ": " + mesh.text);
			else if (button) Console.WriteLine(go.name + (button.interactable ? " (button)" : " (button, can't be clicked)"));
			else if (camera) Console.WriteLine(go.name + " (field of view " + camera.fieldOfView + ")");
			else if (slider) Console.WriteLine(go.name + " (slider at " + slider.value + ")");
			else if (image) Console.WriteLine(go.name + " (image" + (image.sprite ? " " + image.sprite.name : "") + ")");
			else if (go.GetComponent<Animation>() || go.GetComponent<Animator>()) Console.WriteLine(go.name + " (weapon" + Playing(go) + ")");
			else if (renderer && renderer.enabled || go.GetComponent<ParticleSystemRenderer>()) Console.WriteLine(go.name + " (seen)");
		}
	}

	/// <summary>What a weapon has played: its animation (and speed) or state, and the clip its sound last played.</summary>
	static string Playing (GameObject go) {
		var animation = go.GetComponent<Animation>();
		var animator = go.GetComponent<Animator>();
		var sound = go.GetComponent<AudioSource>();
		var parts = new List<string>();
		if (animation && animation.playing != null) {
			var speed = animation[animation.playing].speed;
			parts.Add(animation.playing + (speed != 1 ? " at speed " + speed : ""));
		}
		if (animator && animator.state != null) parts.Add(animator.state);
		if (sound && sound.played) parts.Add("sound " + sound.played.name);
		return parts.Count > 0 ? ": " + string.Join(", ", parts) : "";
	}
}
