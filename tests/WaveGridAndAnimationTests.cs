/*
 * Checks how the water grid paints and masks its cells, and that the D key plays the two
 * animations forward and then back.
 */
using UnityEngine;
using Xunit;

public class WaveGridAndAnimationTests {

	[Fact]
	public void HeldFire1PaintsTheHitCellAndTheMaskBlocksTheRipple () {
		WaveGrid water = Scenes.Water(16);
		Scene.RunFrame(0.25f);
		// textureCoord (0.28, 0.53) maps to cell (4, 8); the cells beside it rise at once, the
		// diagonal ones do not.
		Scenes.Mouse(-3.5f, 0.5f, "Fire1");
		Texture2D texture = (Texture2D)water.GetComponent<Renderer>().material.mainTexture;
		Assert.True(texture.GetPixel(3, 8).r > 0.9f && texture.GetPixel(4, 9).r > 0.9f);
		// The diagonal cell keeps 0.5, the value of water the ripple has not reached.
		Assert.Equal(0.5f, texture.GetPixel(5, 9).r);

		Scenes.Frames(1.75f);
		bool moved = false;
		for (int x = 0; x < 16; x++)
			for (int y = 0; y < 16; y++) {
				Color c = texture.GetPixel(x, y);
				// Border cells stay zero, mask column 10 (16 × 5 / 8) stays black, and the cells
				// behind the wall stay at 0.5 after seven frames.
				if (x == 0 || y == 0 || x == 15 || y == 15)
					Assert.Equal(new Color(), c);
				else if (x == 10 && y >= 2 && y < 14)
					Assert.Equal(new Color(0, 0, 0), c);
				else if (x > 10 && y > 4 && y < 11)
					Assert.Equal(0.5f, c.r);
				else
					moved |= c.r != 0.5f;
			}
		Assert.True(moved);
	}

	[Fact]
	public void EachDPressPlaysTheAnimationsForwardThenInReverse () {
		Animation[] animations = Scenes.Animations();
		Scene.RunFrame(0.25f);
		Input.keysPressed.Add(KeyCode.D);
		Scene.RunFrame(0.25f);
		Scene.RunFrame(0.25f);
		foreach (Animation a in animations) {
			Assert.True(a.isPlaying);
			Assert.Equal(0, a[a.clip.name].normalizedTime);
			Assert.Equal(1, a[a.clip.name].speed);
		}

		Input.keysPressed.Add(KeyCode.D);
		Scene.RunFrame(0.25f);
		foreach (Animation a in animations) {
			// The second press is expected to flip the speed to -1 and start from the end of the
			// clip.
			Assert.Equal(1, a[a.clip.name].normalizedTime);
			Assert.Equal(-1, a[a.clip.name].speed);
		}
	}
}
