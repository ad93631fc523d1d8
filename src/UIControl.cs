/*
 * Runs a level's timer, progress display and manipulator placement. The start button launches a
 * once-per-second countdown that writes mm:ss into timer. Update sizes and colours progressBar by
 * the time remaining, swaps the emitter texture by pickup count, and spawns the manipulator chosen
 * by the toggles where a click hits an itemBackground collider. WinFunction advances through four
 * levels, slides the main camera to the next one, then resets the time, the pickups and the router
 * and receiver positions.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UIControl : MonoBehaviour {

	public Text timer;
	public int levelTime;
	public ParticlePickupWithGlobalManipulator ppwgm;
	public Image progressBar;
	public Image bgImage;
	public int winValue;
	public Material emitterMat;
	public Texture2D[] emitterTextures;
	public GameObject[] manipulators;
	public bool editMode;
	public Transform[] levels;
	public Transform router;
	public Transform[] routerLevelPos;
	public Transform receiver;
	public Transform[] receiverLevelPos;

	public int startlevelTime;
	GameObject newObject;
	Vector3 lastMousePos;
	public bool[] manipulatorToggleType;
	public int currentLevel;

	void Start () {

		manipulatorToggleType = new bool[3];
		// Captured before the countdown starts, so that the bar in Update measures the remaining
		// time against this starting value.
		startlevelTime = levelTime;

	}

	IEnumerator UpdateTimer() {
		while (true)
		{
			// wait 1 sec
			yield return new WaitForSeconds(1f);
			// output nicely formatted timer string
			int min = levelTime/60;
			// Splitting 125 seconds gives min 2 and sec 5, shown as 02:05 after zero padding.
			int sec = levelTime - min * 60;
			string minStr;
			string secStr;

			if(min < 10)
			{
				minStr = "0" + min.ToString();
			}
			else
			{
				minStr = min.ToString();
			}

			if(sec < 10)
			{
				secStr = "0" + sec.ToString();
			}
			else
			{
				secStr = sec.ToString();
			}

			timer.text = minStr + ":" + secStr;
			levelTime--;

			// check for level end
			if(levelTime < 0) {
				// Once the count drops below zero, it is held at 0 and the coroutine ends, so the
				// 00:00 written on the last pass stays on screen.
				levelTime = 0;
				print("level end!");
				break; // out of while loop
			}
		}
	}

	public IEnumerator WinFunction()
	{
		currentLevel++;
		// Wraps after index 3, so levels, routerLevelPos and receiverLevelPos each need at least
		// four entries.
		if (currentLevel == 4)
		{
			currentLevel = 0;
		}

		Vector3 startPos = Camera.main.transform.position;
		// Only x comes from the target level; y and z are fixed camera values.
		Vector3 endPos = new Vector3(levels[currentLevel].position.x, 4.43f, 18f);

		float t = 0.0f;
		// t grows by frame time, so the slide takes about one second; Lerp clamps t above 1, so
		// the final step lands on endPos.
		while( t < 1.0f ) {
			
			t += Time.deltaTime;
			
			Camera.main.transform.position = Vector3.Lerp(startPos, endPos, t);
			
			yield return new WaitForEndOfFrame();
		}

		// startlevelTime is not changed here, so the bar still scales against the value captured
		// in Start.
		levelTime = 180;
		ppwgm.pickups = 0;
		router.position = routerLevelPos[currentLevel].position;
		receiver.position = receiverLevelPos[currentLevel].position;
	}

	public void ButtonPressed (Button btn) {
		switch (btn.name) {
		case "StartButton":
			StartCoroutine(UpdateTimer());

			// disable startbutton and bg
			btn.gameObject.SetActive(false);
			bgImage.gameObject.SetActive(false);
			break;
		}
	}

	public void StateToggled (Toggle toggle) {
		// Each toggle flips its own flag by GameObject name; several can be on at once, and a
		// click then uses the first that is on, in Reflector, Attractor, Repellent order.
		switch (toggle.transform.name) {
			case "Reflector":
				manipulatorToggleType[0] = !manipulatorToggleType[0];
			break;
			case "Attractor":
				manipulatorToggleType[1] = !manipulatorToggleType[1];
			break;
			case "Repellent":
				manipulatorToggleType[2] = !manipulatorToggleType[2];
			break;
		}
	}

	void Update () {
		// change bar size and color
		progressBar.rectTransform.sizeDelta = Vector2.Lerp(new Vector2 (0f, 14.4f), new Vector2 (100f, 14.4f), Map(levelTime, 0f, startlevelTime, 0f, 100f) / 100f);
		// 90 seconds left out of 180 maps to 50, giving a fraction of 0.5: half the bar width and
		// a colour midway between red and green.
		progressBar.color = Color.Lerp(Color.red, Color.green, Map(levelTime, 0f, startlevelTime, 0f, 100f) / 100f);

		// change tex based in ammount
		if(ppwgm.pickups >= 0 && ppwgm.pickups < winValue / 3f)
		{
			// With winValue 30, pickups 0–9 use texture 0, 10–19 texture 1, 20–29 texture 2, and
			// 30 or more texture 3; a negative count also falls through to texture 3.
			emitterMat.mainTexture = emitterTextures[0];
		}
		else if(ppwgm.pickups >= winValue / 3f && ppwgm.pickups < winValue / 3f * 2f)
		{
			emitterMat.mainTexture = emitterTextures[1];
		}
		else if(ppwgm.pickups >= winValue / 3f * 2f && ppwgm.pickups < winValue)
		{
			emitterMat.mainTexture = emitterTextures[2];
		}
		else
		{
			emitterMat.mainTexture = emitterTextures[3];
		}
		
		// if user press left mouse button
		if (Input.GetButtonDown("Fire1") && !editMode) {
			// create currently selected type
			RaycastHit hit;
			// The new object takes the hit's x and y with a fixed z of 4.28.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) {
				if (hit.transform.tag == "itemBackground") {
					print ("collider");
					if (manipulatorToggleType[0]) {
						newObject = Instantiate(manipulators[0], new Vector3(hit.point.x, hit.point.y, 4.28f), Quaternion.identity) as GameObject;
						// Only this branch enters editMode, which blocks further placement until
						// Fire2 is pressed.
						editMode = true;
					}
					else if (manipulatorToggleType[1]) {
						newObject = Instantiate(manipulators[1], new Vector3(hit.point.x, hit.point.y, 4.28f), Quaternion.identity) as GameObject;
					}
					else if (manipulatorToggleType[2]) {
						newObject = Instantiate(manipulators[2], new Vector3(hit.point.x, hit.point.y, 4.28f), Quaternion.identity) as GameObject;
					}
				}
			}
		}
		
		// if editing
		if (editMode && newObject != null) {
			float angle = 0;
			// The turn in degrees equals the cursor's distance moved since the last frame:
			// positive when it moves left, negative otherwise, so a 5-pixel move right turns the
			// object by -5 about z.
			if (Input.mousePosition.x < lastMousePos.x)
				angle = Vector3.Distance(Input.mousePosition, lastMousePos);
			else
				angle = -Vector3.Distance(Input.mousePosition, lastMousePos);

			// turn manipulator
			newObject.transform.Rotate(0f, 0f, angle);
			
			// if edit is confirmed
			// if user right clicks
			// fix object rotation
			if (Input.GetButtonDown("Fire2")) {
				editMode = false;
			}
		}
		
		// store last mouse pos
		lastMousePos = Input.mousePosition;
	}

	float Map (float x, float in_min, float in_max, float out_min, float out_max) {
		// Map(45, 0, 180, 0, 100) gives 45 × 100 / 180 = 25; inputs outside the range are not
		// clamped.
		return (x - in_min) * (out_max - out_min) / (in_max - in_min) + out_min;
	}
}
