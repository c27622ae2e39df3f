/*
 * Checks the range's supporting behaviours with the same text commands: gun animation and sound
 * changes, bottles that appear once the gun is loaded and break when shot, shells that expire, the
 * background image swap, explosion particles turned toward the camera, and a button mover that
 * stays put. Most tests pick the pistol, reload it, step frames with short waits and then read
 * component state directly, such as animation names, rigidbody motion or mesh vertices.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The range's other scripts: gun animations, bottles, shells, background, billboard, button mover.</summary>
public class ScriptTests : Game {
	[Fact]
	public void FireTurnsToBurstFromTheThirdHeldFrameOfEachPress () {
		Choose(1);
		var sound = Find("M1911").GetComponent<AudioSource>();
		var animation = Find("M1911").GetComponent<Animation>();
		Do("click reloadbutton");
		// Animation and clip names are joined so one assertion checks both.
		Assert.Equal("ReloadReload", animation.playing + sound.played.name);
		for (int press = 0; press < 2; press++) {
			// The first stepped frame of a press plays Fire and the next switches the clip to
			// Burst, with the Fire animation at speed 5; the second pass shows this starts over on
			// each press.
			Do("press FireButton", "wait 0");
			Assert.Equal("Fire", sound.played.name);
			Do("wait 0");
			Assert.Equal("Burst", sound.played.name);
			Assert.Equal("Fire", animation.playing);
			Assert.Equal(5, animation["Fire"].speed);
			Do("release FireButton");
		}
		Do("click ReadyButton");
		Assert.Equal("ReadyReady", animation.playing + sound.played.name);
	}

	[Fact]
	public void BottlesFlyWhileLoadedAndAShotBreaksOne () {
		Choose(1);
		// No bottle appears while the pistol's magazine is empty.
		Do("wait 2.5");
		Assert.Equal(0, Count("Bottle(Clone)"));
		Do("click reloadbutton", "wait 1.7");
		var bottle = Find("Bottle(Clone)").GetComponent<Rigidbody>();
		// 1.7 seconds after the reload a bottle moves along x at 1, its x between 0.2 and 0.3 and
		// its spin within the given bounds.
		Assert.Equal(new Vector3(1, 0, 0), bottle.velocity);
		Assert.InRange(bottle.transform.position.x, 0.2f, 0.3f);
		Assert.True(bottle.angularVelocity.x < 5 && bottle.angularVelocity.y < 10 && bottle.angularVelocity.z < 10);
		Do("press FireButton", "release FireButton");
		Assert.Equal(0, Count("Bottle(Clone)"));
	}

	[Fact]
	public void AShotBreaksOnlyTheBottleItMeets () {
		Choose(1);
		// After each of the three shots exactly one bottle is left, and the last one has moved
		// past x = 1.
		Do("click reloadbutton", "wait 1.2", "press FireButton", "release FireButton");
		Assert.Equal(1, Count("Bottle(Clone)"));
		Do("wait 1.5", "press FireButton", "release FireButton");
		Assert.Equal(1, Count("Bottle(Clone)"));
		Do("wait 1.2", "press FireButton", "release FireButton");
		Assert.Equal(1, Count("Bottle(Clone)"));
		Assert.True(Find("Bottle(Clone)").transform.position.x > 1);
	}

	[Fact]
	public void ShellsAreGoneTwoSecondsLater () {
		Choose(7);
		Do("click reloadbutton", "wait 1.1", "press FireButton", "release FireButton");
		Assert.Equal(1, Count("Shell(Clone)"));
		// A shell lasts between 1.9 and 2.1 seconds.
		Do("wait 1.9");
		Assert.Equal(1, Count("Shell(Clone)"));
		Do("wait 0.2");
		Assert.Equal(0, Count("Shell(Clone)"));
	}

	[Fact]
	public void BackgroundPicksOneOfItsImagesEachFrame () {
		Choose(1);
		var background = Find("Background").GetComponent<backgroundmovments>();
		var shown = background.backgroundSpriteRenderer;
		var picks = new HashSet<Sprite>();
		// Thirty frames are sampled; every sprite seen must belong to backgroundSprites, and more
		// than one must appear.
		for (int i = 0; i < 30; i++) {
			Do("wait 0");
			picks.Add(shown.sprite);
		}
		Assert.Subset(new HashSet<Sprite>(background.backgroundSprites.Select(image => image.sprite)), picks);
		Assert.True(picks.Count > 1);
	}

	[Fact]
	public void ExplosionParticlesFaceTheCameraOnACopyOfTheMesh () {
		Choose(8);
		Do("press FireButton", "release FireButton", "wait 2.1");
		// The explosion prefab's particle mesh, reached through GunSelection.
		var shared = Range().ExplosionGameObject.transform.FindChild("Particles").GetComponent<ParticleSystemRenderer>().mesh;
		var particles = Find("Particles").GetComponent<ParticleSystemRenderer>();
		var turn = Quaternion.Inverse(particles.transform.rotation);
		// The live explosion draws a different mesh object whose vertices are the prefab's turned
		// by the inverse of its rotation; vertex 2 being (1,1,0) and the vertices differing show
		// the turn is not the identity.
		Assert.NotSame(shared, particles.mesh);
		Assert.Equal(new Vector3(1, 1, 0), shared.vertices[2]);
		Assert.Equal(shared.vertices.Select(v => turn * v), particles.mesh.vertices);
		Assert.NotEqual(shared.vertices, particles.mesh.vertices);
	}

	[Fact]
	public void ButtonMoverMovesByItsSpeedOfZero () {
		Choose(1);
		var back = Find("BackButton").transform;
		var before = back.position;
		Do("wait 1");
		// With its speed at zero, a second of frames leaves BackButton where it was and prints no
		// exception.
		Assert.Equal(before, back.position);
		Assert.DoesNotContain("Exception", Said());
	}
}
