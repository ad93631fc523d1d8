using UnityEngine;

public class WaveGrid : MonoBehaviour {

	public int size;
	public  float slowdown;

	// vertical brush size
	public int startY;
	public int endY;

	public Texture2D mask;

	// horizontal brush size
	public int startX;
	public int endX;

	public float colorCorrection;

	Texture2D mainTexture;
	float[][] lastTwoFrames;
	int[] offsets;

	int lastTwoFramesIndex;

	void Start () {
		lastTwoFrames = new float[2][];
		lastTwoFrames[0] = new float[size * size];
		lastTwoFrames[1] = new float[size * size];

		offsets = new int[size];

		for (int i = 0; i < size; i++) {
			offsets [i] = size * i;
		}

		mainTexture = new Texture2D (size, size, TextureFormat.RGBAHalf, false, true);
		mainTexture.filterMode = FilterMode.Point;

		Renderer renderer = GetComponent<Renderer> ();
		renderer.material.mainTexture = mainTexture;
	}

	void Update ()
	{
		if (Input.GetButton ("Fire1")) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider != null) {
					PaintPoint ((int)Map (hit.textureCoord.x, 0, 1, 0, size),
						(int)Map (hit.textureCoord.y, 0, 1, 0, size));
				}
			}
		}
		UpdateGrid ();
	}

	/// <summary>
	/// Advances one step of the ripple. The frame read as "front" receives the new heights, and the
	/// other frame supplies the neighbours, so the two arrays swap roles every call.
	/// </summary>
	void UpdateGrid () {
		float[] front = lastTwoFrames[lastTwoFramesIndex];
		lastTwoFramesIndex = (lastTwoFramesIndex + 1) % 2;
		float[] back = lastTwoFrames[lastTwoFramesIndex];

		// Border cells are skipped so that the y-1/y+1 and x-1/x+1 lookups never leave the grid.
		// The edge row and column are never written.
		for (int y = 1; y < size - 1; y++) {
			int current = offsets [y];
			int previous = offsets [y - 1];
			int next = offsets [y + 1];

			for (int x = 1; x < size - 1; x++) {
				// A mask texel with red at zero blocks the wave there and is drawn black. The mask
				// is sampled with grid coordinates, so it is read as at least size by size.
				if (mask.GetPixel (x, y).r > 0) {
					// Sums the four neighbours above, below, left and right, halves the total and
					// subtracts this cell's older value. With neighbours 1, 0, 0, 0 and an old value
					// of 0, the result is 0.5 before damping.
					float value = (back [previous + x] + back [next + x] +
						back [current + x - 1] + back [current + x + 1]) / 2 - front [current + x];
					front [current + x] = slowdown * value;

					// Centres the value on mid grey, so a height of 0 gives 0.5. Positive waves
					// render lighter and negative waves darker.
					float shade = 0.5f + colorCorrection * slowdown * value;
					mainTexture.SetPixel (x, y, new Color (shade, shade, shade));
				} else {
					mainTexture.SetPixel (x, y, new Color (0, 0, 0));
				}

			}
		}
		mainTexture.Apply ();
	}

	void PaintPoint (int x, int y) {
		// Always writes into frame 0, whichever of the two frames is currently front. A texture
		// coordinate of exactly 1 maps to size and is kept on the last cell.
		lastTwoFrames [0] [Mathf.Min (y, size - 1) * size + Mathf.Min (x, size - 1)] = 1;

		print (x + " " + y);
	}

	/// <summary>
	/// Linear remap from [in_min, in_max] to [out_min, out_max]. For example, 0.25 mapped from [0,
	/// 1] to [0, 64] gives 16. Equal input bounds divide by zero.
	/// </summary>
	float Map (float x, float in_min, float in_max, float out_min, float out_max) {
		return (x - in_min) * (out_max - out_min) / (in_max - in_min) + out_min;
	}
}
