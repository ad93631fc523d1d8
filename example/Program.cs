/*
 * Plays the game scene through a scripted session and prints its state after each step: start,
 * placing an attractor and a reflector, enough pickups for a level change, and the timer running
 * out. It then rebuilds the scene as water and then as two animations, each replacing the one
 * before. It ends with a collision cache and a brush preset used outside any scene.
 */
using System;
using ParticlePlayground;
using UnityEngine;
using UnityEngine.UI;

// The host's part: builds the game's scene, plays it as a user would, and prints the screen.
UIControl ui = Scenes.Game(levelTime: 5, winValue: 6);
Scene.RunFrame(0.25f);
Show("Scene loaded");

ui.ButtonPressed(Scenes.Find<Button>("StartButton"));
Scenes.Frames(1);
Show("Start pressed, one second on");

ui.StateToggled(Scenes.Find<Toggle>("Attractor"));
// The camera's half turn about y maps screen (2, 1) to a ray from (-2, 5.43, 18) along -z, which
// first meets the background's face at z 4.25.
Scenes.Mouse(2, 1, "Fire1");
Show("Attractor toggled, background clicked at screen (2, 1), world x -2 as the camera looks toward -z");

ui.StateToggled(Scenes.Find<Toggle>("Attractor"));
ui.StateToggled(Scenes.Find<Toggle>("Reflector"));
Scenes.Mouse(-3, 0);
Scenes.Mouse(-3, 0, "Fire1");
Scenes.Mouse(-23, 0);
Scenes.Mouse(-8, 0);
Scenes.Mouse(-8, 0, "Fire2");
Show("Reflector placed at screen (-3, 0), mouse 20 left and 15 right, fixed with Fire2");

OnPlaygroundParticle particleEnter = ui.ppwgm.OnParticlePickup;
// The last of winValue pickups makes pickups equal winValue, which starts WinFunction once.
for (int i = 0; i < ui.winValue; i++) {
	particleEnter(new PlaygroundEventParticle());
	Scene.RunFrame(0.25f);
	if (i % 2 == 1) Show("Particles picked up");
}
Scenes.Frames(1.5f);
Show("Level change done");

// 181 seconds outlast the 180 that the UI tests expect a new level to start with.
Scenes.Frames(181);
Show("Timer run out");

WaveGrid water = Scenes.Water(16);
Scene.RunFrame(0.25f);
// The ray from (-3.5, 0.5, -10) meets the 16-unit plane at texture (0.28, 0.53), that is cell (4,
// 8).
Scenes.Mouse(-3.5f, 0.5f, "Fire1");
for (int frame = 1; frame <= 7; frame++) {
	Scene.RunFrame(0.25f);
	if (frame % 4 == 3) ShowRow(frame);
}

Animation[] animations = Scenes.Animations();
for (int press = 1; press <= 2; press++) {
	Input.keysPressed.Add(KeyCode.D);
	Scene.RunFrame(0.25f);
	foreach (Animation a in animations)
		Console.WriteLine("D press " + press + ": " + a.clip.name + " normalizedTime " + a[a.clip.name].normalizedTime + " speed " + a[a.clip.name].speed + " playing " + a.isPlaying);
}

CollisionCache cache = new CollisionCache(8);
Transform wall = new GameObject("Wall").transform;
// The tests expect the pushed-out point (1.5, 0, 0) to follow the wall, so this prints (10.00,
// 1.50, 0.00).
cache.SetSticky(3, new Vector3(1, 0, 0), new Vector3(1, 0, 0), 0.5f, wall);
wall.position = new Vector3(10, 0, 0);
wall.Rotate(0, 0, 90);
cache.UpdateStickyPosition(3);
Console.WriteLine("sticky collision at (1, 0, 0), offset 0.5, after its wall moved to (10, 0, 0) and turned 90: " + cache.stickyPosition[3]);

PlaygroundBrushPresetC brush = new GameObject("Brush").AddComponent<PlaygroundBrushPresetC>();
Console.WriteLine("brush preset " + brush.presetName + ": detail " + brush.detail + ", scale " + brush.scale + ", distance " + brush.distance + ", spacing " + brush.spacing);

void Show (string step) {
	Console.WriteLine("== " + step);
	Console.WriteLine("timer " + ui.timer.text + ", bar width " + ui.progressBar.rectTransform.sizeDelta.x + " colour r " + ui.progressBar.color.r + " g " + ui.progressBar.color.g + ", emitter " + ui.emitterMat.mainTexture.name);
	foreach (GameObject o in Scenes.Placed(ui))
		Console.WriteLine("placed " + o.name + " at " + o.transform.position + " turned " + Scenes.Turn(o.transform));
	Console.WriteLine("pickups " + ui.ppwgm.pickups + ", level " + ui.currentLevel + ", camera " + Camera.main.transform.position + ", router " + ui.router.position + ", receiver " + ui.receiver.position);
}

// Row 8 of the water's texture, through the painted cell (4, 8) and the wall in column 10.
void ShowRow (int frame) {
	Texture2D texture = (Texture2D)water.GetComponent<Renderer>().material.mainTexture;
	string row = "";
	for (int x = 0; x < 16; x++)
		row += " " + texture.GetPixel(x, 8).r.ToString("F2");
	Console.WriteLine("water row 8, " + frame + " frames after the paint:" + row);
}
