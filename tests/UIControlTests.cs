/*
 * Drives UIControl as a player would. Each test builds a fresh game scene and runs one frame so
 * every Start has run, then uses the start button, toggles, mouse clicks and the pickup callback.
 * The checks cover the timer text, the progress bar, the emitter texture, where manipulators land
 * and how they turn, and the level change.
 */
using ParticlePlayground;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's scene as the example builds it; a frame is a quarter second.
public class UIControlTests {

	static UIControl Start (int levelTime, int winValue) {
		UIControl ui = Scenes.Game(levelTime, winValue);
		Scene.RunFrame(0.25f);
		return ui;
	}

	static void Toggle (UIControl ui, string type) {
		ui.StateToggled(Scenes.Find<Toggle>(type));
	}

	[Fact]
	public void TimerCountsDownFromTheStartButtonAndStopsAtZero () {
		UIControl ui = Start(125, 9);
		Button button = Scenes.Find<Button>("StartButton");
		ui.ButtonPressed(button);
		Assert.False(button.gameObject.activeSelf);
		Assert.False(ui.bgImage.gameObject.activeSelf);

		// The text first appears on the fourth frame after the press, so 125 seconds shows as
		// 02:05.
		Scenes.Frames(0.75f);
		Assert.Null(ui.timer.text);
		Scene.RunFrame(0.25f);
		Assert.Equal("02:05", ui.timer.text);
		Scenes.Frames(1);
		Assert.Equal("02:04", ui.timer.text);
		// 130 seconds outrun the 124 left, and the count is expected to stop at 0.
		Scenes.Frames(130);
		Assert.Equal("00:00", ui.timer.text);
		Assert.Equal(0, ui.levelTime);
	}

	[Fact]
	public void ProgressBarShrinksAndReddensWithTheRemainingTime () {
		UIControl ui = Start(4, 9);
		Assert.Equal(100, ui.progressBar.rectTransform.sizeDelta.x);
		Assert.Equal(1, ui.progressBar.color.g);

		ui.ButtonPressed(Scenes.Find<Button>("StartButton"));
		Scenes.Frames(2.25f);
		Assert.Equal(2, ui.levelTime);
		// With two of four seconds left, the width is 100 × 2 / 4 = 50 and the colour is halfway
		// from green to red.
		Assert.Equal(50, ui.progressBar.rectTransform.sizeDelta.x);
		Assert.Equal(0.5f, ui.progressBar.color.r);
		Assert.Equal(0.5f, ui.progressBar.color.g);
	}

	[Fact]
	public void EmitterTextureFollowsThePickupsByThirdsOfWinValue () {
		UIControl ui = Start(60, 9);
		int[][] pickupsAndTexture = { new[] { 2, 0 }, new[] { 3, 1 }, new[] { 6, 2 }, new[] { 9, 3 } };
		foreach (int[] p in pickupsAndTexture) {
			// Setting pickups directly skips the callback and so never starts WinFunction; a third
			// of winValue 9 is 3, so 2 pickups give texture 0 and 6 give texture 2.
			ui.ppwgm.pickups = p[0];
			Scene.RunFrame(0.25f);
			Assert.Same(ui.emitterTextures[p[1]], ui.emitterMat.mainTexture);
		}
	}

	[Fact]
	public void ClickOnTheBackgroundPlacesTheFirstToggledType () {
		UIControl ui = Start(60, 9);
		Scenes.Mouse(2, 1, "Fire1");
		Assert.Empty(Scenes.Placed(ui));

		Toggle(ui, "Repellent");
		Toggle(ui, "Attractor");
		Scenes.Mouse(2, 1, "Fire1");
		GameObject placed = Assert.Single(Scenes.Placed(ui));
		Assert.Equal("Attractor", placed.name);
		Assert.True(Vector3.Distance(new Vector3(-2, 5.43f, 4.28f), placed.transform.position) < 1e-4f);

		// Another collider in front of the background takes the click.
		GameObject wall = new GameObject("Wall");
		wall.AddComponent<Collider>().transform.position = new Vector3(-3, 4.43f, 6);
		// Screen (3, 0) aims at world x -3, y 4.43, so the ray meets the wall's face at z 6.5
		// before the background's at 4.25.
		Scenes.Mouse(3, 0, "Fire1");
		Assert.Single(Scenes.Placed(ui));

		// Switching Attractor off leaves Repellent on; with Repellent off too, a click places
		// nothing.
		Toggle(ui, "Attractor");
		Scenes.Mouse(4, 0, "Fire1");
		Assert.Equal("Repellent", Scenes.Placed(ui)[1].name);
		Toggle(ui, "Repellent");
		Scenes.Mouse(5, 0, "Fire1");
		Assert.Equal(2, Scenes.Placed(ui).Length);
	}

	[Fact]
	public void ReflectorTurnsWithTheMouseUntilFire2 () {
		UIControl ui = Start(60, 9);
		Toggle(ui, "Reflector");
		Scenes.Mouse(0, 0, "Fire1");
		Assert.True(ui.editMode);
		Transform reflector = Scenes.Placed(ui)[0].transform;

		Scenes.Mouse(-10, 0);
		// The reflector was clicked at screen x 0, so moving the mouse to x -10 turns it 10
		// degrees.
		Assert.Equal(10, Scenes.Turn(reflector), 3);
		Scenes.Mouse(-4, 0, "Fire1");
		Assert.Equal(4, Scenes.Turn(reflector), 3);
		Assert.Single(Scenes.Placed(ui));

		Scenes.Mouse(-4, 0, "Fire2");
		Assert.False(ui.editMode);
		Scenes.Mouse(-20, 0);
		Assert.Equal(4, Scenes.Turn(reflector), 3);
	}

	[Fact]
	public void ReachingWinValueMovesToTheNextLevelOnceAndCyclesAfterFour () {
		UIControl ui = Start(60, 3);
		OnPlaygroundParticle particleEnter = ui.ppwgm.OnParticlePickup;
		for (int i = 0; i < 4; i++)
			particleEnter(new PlaygroundEventParticle());
		Assert.Equal(4, ui.ppwgm.pickups);
		Scenes.Frames(1.5f);

		Assert.Equal(1, ui.currentLevel);
		Assert.Equal(new[] { 30f, 4.43f, 18f }, new[] { Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z });
		Assert.Equal(180, ui.levelTime);
		Assert.Equal(0, ui.ppwgm.pickups);
		Assert.Equal(ui.routerLevelPos[1].position.x, ui.router.position.x);
		Assert.Equal(ui.receiverLevelPos[1].position.x, ui.receiver.position.x);

		for (int level = 2; level <= 4; level++) {
			for (int i = 0; i < 3; i++)
				particleEnter(new PlaygroundEventParticle());
			Scenes.Frames(1.5f);
		}
		Assert.Equal(0, ui.currentLevel);
		Assert.Equal(0, Camera.main.transform.position.x);
		Assert.Equal(ui.routerLevelPos[0].position.x, ui.router.position.x);
	}
}
