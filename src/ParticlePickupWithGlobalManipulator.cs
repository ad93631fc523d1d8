using UnityEngine;
using ParticlePlayground;

public class ParticlePickupWithGlobalManipulator : MonoBehaviour {

	public int pickups;
	public UIControl uiControl;

	// Called by the toolkit for each particle that the receiver's global manipulator picks up.
	public void OnParticlePickup (PlaygroundEventParticle particle) {
		pickups++;
		// WinFunction resets pickups, so it starts once a level.
		if (pickups == uiControl.winValue) {
			uiControl.StartCoroutine(uiControl.WinFunction());
		}
	}
}
