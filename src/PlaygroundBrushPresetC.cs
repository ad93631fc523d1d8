/*
 * Component that only holds brush preset values in serialized fields, with defaults for name,
 * scale, distance and spacing.
 */
using UnityEngine;
using ParticlePlayground;

public class PlaygroundBrushPresetC : MonoBehaviour {
		
	//Variables

	public Texture2D texture;
	public BRUSHDETAILC detail;
	public bool exceedMaxStopsPaint = false;
	public string presetName = "Brush";
	public float scale = 1.0f;
	public float distance = 10000.0f;
	public float spacing = 0.1f;
}
