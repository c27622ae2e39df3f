using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the start program as a player would, with the stored prefs in a file of the test's own,
/// and keeps what it prints.
/// </summary>
public abstract class Game : IDisposable {
	protected static readonly string[] Weapons = { "M1911Button", "ShotguButton", "Mp5Button", "Ak47Button", "M4Button", "SniperButton", "MGButtton", "GreandButton", "TimeBombButton" };
	protected readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.GetTempFileName();

	protected Game () {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Console.SetOut(output);
		Program.Start();
	}

	public void Dispose () {
		File.Delete(prefs);
	}

	protected void Do (params string[] commands) {
		foreach (var command in commands) Program.Run(command);
	}

	/// <summary>Browses the picker to gun 1 to 9 and picks it.</summary>
	protected void Choose (int gun) {
		for (int i = 1; i < gun; i++) Do("click NextButton");
		Do("click " + Weapons[gun - 1]);
	}

	/// <summary>What the game has printed since the last call.</summary>
	protected string Said () {
		var said = output.ToString();
		output.GetStringBuilder().Clear();
		return said;
	}

	protected static GameObject Find (string name) { return GameObject.Find(name); }
	protected static string Text (string name) { return Find(name).GetComponent<Text>().text; }
	protected static string Counts () { return Text("BulletslefText") + "/" + Text("TotalammoText"); }
	protected static GunSelection Range () { return Find("GunSelection").GetComponent<GunSelection>(); }
	protected static int Count (string name) { return Host.Objects.Count(o => o.name == name); }
}
