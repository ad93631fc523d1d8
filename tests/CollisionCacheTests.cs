/*
 * Tests CollisionCache's slot wrapping, sticky collisions that follow their transform, and cloning
 * and clearing. Each test starts from Scene.Clear, and the tests run one at a time because Scene
 * and Input are static and shared.
 */
using ParticlePlayground;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CollisionCacheTests {

	static Transform NewTransform () {
		Scene.Clear();
		return new GameObject("Wall").transform;
	}

	static void Near (Vector3 expected, Vector3 actual) {
		Assert.True(Vector3.Distance(expected, actual) < 1e-4f, expected + " != " + actual);
	}

	[Fact]
	public void SetRecordsTheCollisionAtTheWrappedIndex () {
		Transform wall = NewTransform();
		CollisionCache cache = new CollisionCache(100);
		// Index 250 in a cache of 100 is expected in slot 50, two capacities on.
		cache.Set(250, new Vector3(1, 2, 3), new Vector3(0, 0, 1), wall);

		Assert.True(cache.hasCollided[50]);
		Near(new Vector3(1, 2, 3), cache.collisionPosition[50]);
		Assert.Same(wall.gameObject, cache.collisionGameObject[50]);
	}

	[Fact]
	public void StickyPositionFollowsTheTransformUntilItIsInactive () {
		Transform wall = NewTransform();
		CollisionCache cache = new CollisionCache(4);
		// The hit at (1, 0, 0) is pushed out by 0.5 along the normal to (1.5, 0, 0).
		cache.SetSticky(1, new Vector3(1, 0, 0), new Vector3(1, 0, 0), 0.5f, wall);
		wall.position = new Vector3(10, 0, 0);
		// Turning (1.5, 0, 0) by 90 degrees about z gives (0, 1.5, 0), and the wall's position
		// adds (10, 0, 0).
		wall.Rotate(0, 0, 90);
		cache.UpdateStickyPosition(1);
		Near(new Vector3(10, 1.5f, 0), cache.stickyPosition[1]);
		Assert.True(cache.hasCollided[1]);

		// Once the wall is inactive, the flag is expected to clear and the last position to stay,
		// ignoring the move to 20.
		wall.gameObject.SetActive(false);
		wall.position = new Vector3(20, 0, 0);
		cache.UpdateStickyPosition(1);
		Assert.False(cache.hasCollided[1]);
		Near(new Vector3(10, 1.5f, 0), cache.stickyPosition[1]);
	}

	[Fact]
	public void CloneIsIndependentAndClearCollisionsClearsOnlyTheFlags () {
		Transform wall = NewTransform();
		CollisionCache cache = new CollisionCache(2);
		cache.Set(0, new Vector3(1, 1, 1), new Vector3(0, 1, 0), wall);
		CollisionCache clone = cache.Clone();

		cache.ClearCollisions();
		Assert.False(cache.hasCollided[0]);
		Near(new Vector3(1, 1, 1), cache.collisionPosition[0]);
		Assert.Same(wall, cache.collisionTransform[0]);
		Assert.True(clone.hasCollided[0]);
	}
}
