using System;
using System.Linq;
using ParticlePlayground;
using UnityEngine;
using UnityEngine.UI;

// The host's part: builds the game's scene, plays it as a user would, and prints the screen.
UIControl ui = GameScene.Build(levelTime: 5, winValue: 6);
Scene.RunFrame(0.25f);
Show("Scene loaded");

ui.ButtonPressed(GameScene.Find<Button>("StartButton"));
GameScene.Frames(1);
Show("Start pressed, one second on");

ui.StateToggled(GameScene.Find<Toggle>("Attractor"));
GameScene.Mouse(2, 1, "Fire1");
Show("Attractor toggled, background clicked at screen (2, 1), world x -2 as the camera looks toward -z");

ui.StateToggled(GameScene.Find<Toggle>("Attractor"));
ui.StateToggled(GameScene.Find<Toggle>("Reflector"));
GameScene.Mouse(-3, 0);
GameScene.Mouse(-3, 0, "Fire1");
GameScene.Mouse(-23, 0);
GameScene.Mouse(-8, 0);
GameScene.Mouse(-8, 0, "Fire2");
Show("Reflector placed at screen (-3, 0), mouse 20 left and 15 right, fixed with Fire2");

OnPlaygroundParticle particleEnter = ui.ppwgm.OnParticlePickup;
for (int i = 0; i < ui.winValue; i++) {
	particleEnter(new PlaygroundEventParticle());
	Scene.RunFrame(0.25f);
	if (i % 2 == 1) Show("Particles picked up");
}
GameScene.Frames(1.5f);
Show("Level change done");

GameScene.Frames(181);
Show("Timer run out");

void Show (string step) {
	Console.WriteLine("== " + step);
	Console.WriteLine("timer " + ui.timer.text + ", bar width " + ui.progressBar.rectTransform.sizeDelta.x + " colour r " + ui.progressBar.color.r + " g " + ui.progressBar.color.g + ", emitter " + ui.emitterMat.mainTexture.name);
	foreach (GameObject o in GameScene.Placed(ui))
		Console.WriteLine("placed " + o.name + " at " + o.transform.position + " turned " + GameScene.Turn(o.transform));
	Console.WriteLine("pickups " + ui.ppwgm.pickups + ", level " + ui.currentLevel + ", camera " + Camera.main.transform.position + ", router " + ui.router.position + ", receiver " + ui.receiver.position);
}
