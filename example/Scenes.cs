using System;
using UnityEngine;
using UnityEngine.UI;

// Builds the scenes as Unity would load them, each in place of the one before.
public static class Scenes {

	// The game: four levels 30 apart along x.
	public static UIControl Game (int levelTime, int winValue) {
		Scene.Clear();
		MainCamera(new Vector3(0, 4.43f, 18)).rotation = Quaternion.Euler(0, 180, 0);
		Collider background = new GameObject("Background") { tag = "itemBackground" }.AddComponent<Collider>();
		background.transform.position = new Vector3(45, 4.43f, 4);
		background.size = new Vector3(150, 30, 0.5f);

		new GameObject("StartButton").AddComponent<Button>();
		foreach (string toggle in new[] { "Reflector", "Attractor", "Repellent" })
			new GameObject(toggle).AddComponent<Toggle>();

		UIControl ui = new GameObject("UI").AddComponent<UIControl>();
		ui.timer = new GameObject("Timer").AddComponent<Text>();
		ui.levelTime = levelTime;
		ui.progressBar = new GameObject("ProgressBar").AddComponent<Image>();
		ui.bgImage = new GameObject("BgImage").AddComponent<Image>();
		ui.winValue = winValue;
		ui.emitterMat = new Material { name = "Emitter" };
		ui.emitterTextures = new Texture2D[4];
		ui.manipulators = new[] { Prefab("Reflector"), Prefab("Attractor"), Prefab("Repellent") };
		ui.levels = new Transform[4];
		ui.routerLevelPos = new Transform[4];
		ui.receiverLevelPos = new Transform[4];
		for (int i = 0; i < 4; i++) {
			ui.emitterTextures[i] = new Texture2D(1, 1) { name = "EmitterTexture" + i };
			ui.levels[i] = Place("Level" + i, new Vector3(30 * i, 0, 0));
			ui.routerLevelPos[i] = Place("RouterPos" + i, new Vector3(30 * i - 5, 4, 4.28f));
			ui.receiverLevelPos[i] = Place("ReceiverPos" + i, new Vector3(30 * i + 5, 4, 4.28f));
		}
		ui.router = Place("Router", ui.routerLevelPos[0].position);
		ui.receiver = Place("Receiver", ui.receiverLevelPos[0].position);
		ui.ppwgm = ui.receiver.gameObject.AddComponent<ParticlePickupWithGlobalManipulator>();
		ui.ppwgm.uiControl = ui;
		return ui;
	}

	// A water plane of one world unit a cell, facing the camera, with a mask wall in column
	// size * 5 / 8 from row 2 to row size - 3.
	public static WaveGrid Water (int size) {
		Scene.Clear();
		MainCamera(new Vector3(0, 0, -10));
		Collider plane = new GameObject("Water").AddComponent<Collider>();
		plane.size = new Vector3(size, size, 0.1f);
		plane.gameObject.AddComponent<Renderer>();
		WaveGrid water = plane.gameObject.AddComponent<WaveGrid>();
		water.size = size;
		water.slowdown = 0.98f;
		water.colorCorrection = 1;
		water.mask = new Texture2D(size, size);
		for (int x = 0; x < size; x++)
			for (int y = 0; y < size; y++)
				water.mask.SetPixel(x, y, x == size * 5 / 8 && y >= 2 && y < size - 2 ? new Color(0, 0, 0) : new Color(1, 1, 1));
		return water;
	}

	// Two animations that the D key plays forward and back.
	public static Animation[] Animations () {
		Scene.Clear();
		AnimationTrigger trigger = new GameObject("AnimationTrigger").AddComponent<AnimationTrigger>();
		trigger.animations = new Animation[2];
		for (int i = 0; i < 2; i++) {
			trigger.animations[i] = new GameObject("Door" + i).AddComponent<Animation>();
			trigger.animations[i].clip = new AnimationClip { name = "Open" + i };
		}
		return trigger.animations;
	}

	static Transform MainCamera (Vector3 position) {
		Camera camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		camera.transform.position = position;
		return camera.transform;
	}

	static Transform Place (string name, Vector3 position) {
		Transform t = new GameObject(name).transform;
		t.position = position;
		return t;
	}

	// A prefab is an asset, not an object of the scene.
	static GameObject Prefab (string name) {
		GameObject prefab = new GameObject(name);
		Scene.objects.Remove(prefab);
		return prefab;
	}

	public static T Find<T> (string name) where T : Component {
		GameObject o = Scene.objects.Find(x => x.name == name && x.GetComponent<T>() != null);
		return o == null ? null : o.GetComponent<T>();
	}

	// The placed manipulators: objects named as a prefab that are not its toggle.
	public static GameObject[] Placed (UIControl ui) {
		return Scene.objects.FindAll(o => o.GetComponent<Toggle>() == null && Array.Exists(ui.manipulators, m => m.name == o.name)).ToArray();
	}

	// The turn about z in degrees, as Rotate(0, 0, angle) gives it.
	public static float Turn (Transform t) {
		return 2 * MathF.Atan2(t.rotation.z, t.rotation.w) * 180 / MathF.PI;
	}

	public static void Frames (float seconds) {
		for (float t = 0; t < seconds; t += 0.25f)
			Scene.RunFrame(0.25f);
	}

	// Moves the mouse to a screen point, pressing a button there if one is given, for one frame.
	public static void Mouse (float x, float y, string button = null) {
		Input.mousePosition = new Vector3(x, y, 0);
		if (button != null) Input.Press(button);
		Scene.RunFrame(0.25f);
		if (button != null) Input.held.Remove(button);
	}
}
