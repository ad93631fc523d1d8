/*
 * Keeps per-particle collision records in parallel arrays that all share one slot index. Set or
 * SetSticky fills a slot. UpdateStickyPosition turns the stored local point back into a world
 * position each time it is called. Reset and ClearCollisions only lower the hasCollided flag and
 * leave the other values in place. Each method reduces its index modulo the array length, so an
 * index at or past the length wraps to an earlier slot.
 */
namespace ParticlePlayground {
	using System;
	using UnityEngine;

	/// <summary>
	/// Cache of collisions stored in a settings object
	/// </summary>
	[System.Serializable]
	public class CollisionCache {
		[HideInInspector]
		public bool[] hasCollided;
		[HideInInspector]
		public Vector3[] collisionPosition;
		[HideInInspector]
		public Vector3[] collisionNormal;
		[HideInInspector]
		public Transform[] collisionTransform;
		[HideInInspector]
		public GameObject[] collisionGameObject;
		[HideInInspector]
		public Vector3[] collisionTransformPosition;	// Position to transform in local space
		[HideInInspector]
		public Vector3[] stickyPosition;				// Position of the collision "sticking" to transform

		public CollisionCache (int amount) {
			hasCollided = new bool[amount];
			collisionPosition = new Vector3[amount];
			collisionNormal = new Vector3[amount];
			collisionTransform = new Transform[amount];
			collisionGameObject = new GameObject[amount];
			collisionTransformPosition = new Vector3[amount];
			stickyPosition = new Vector3[amount];
		}

		public void Set (int index, Vector3 position, Vector3 normal, Transform transform) {
			// With 10 slots, index 12 writes slot 2.
			index %= hasCollided.Length;
			hasCollided[index] = true;
			collisionPosition[index] = position;
			collisionNormal[index] = normal;
			collisionTransform[index] = transform;
			// Reads transform.gameObject, so the transform passed in must exist.
			collisionGameObject[index] = transform.gameObject;
		}
		
		public void SetSticky (int index, Vector3 position, Vector3 normal, float offset, Transform transform) {
			index %= hasCollided.Length;
			hasCollided[index] = true;
			collisionPosition[index] = position;
			collisionNormal[index] = normal;
			collisionTransform[index] = transform;
			collisionGameObject[index] = transform.gameObject;
			// Stores the contact point, pushed out along the normal by offset, in the collider's
			// local space so that it follows the transform when it moves; with offset 0.1 and
			// normal (0,1,0), the stored point lies 0.1 above the hit.
			collisionTransformPosition[index] = transform.InverseTransformPoint(position + collisionNormal[index] * offset);
		}

		public void UpdateStickyPosition (int index) {
			index %= stickyPosition.Length;
			// Recomputes only while the stored object exists and is active both itself and in the
			// hierarchy; otherwise the slot stops counting as collided and stickyPosition keeps
			// its last value.
			if (collisionGameObject[index] != null && collisionGameObject[index].activeSelf && collisionGameObject[index].activeInHierarchy) {
				stickyPosition[index] = collisionTransform[index].TransformPoint(collisionTransformPosition[index]);
			}
			else {
				hasCollided[index] = false;
			}
		}

		public void Reset (int index) {
			index %= hasCollided.Length;
			// Clears only the flag; position, normal and references stay until a later Set
			// overwrites them.
			hasCollided[index] = false;
		}

		public void ClearCollisions () {
			for (int i = 0; i < hasCollided.Length; i++) {
				hasCollided[i] = false;
			}
		}

		public CollisionCache Clone () {
			// Builds fresh arrays sized from collisionPosition, then replaces each with a shallow
			// copy, so the arrays are independent but the Transform and GameObject references are
			// shared.
			return new CollisionCache(collisionPosition.Length) {
				hasCollided = (bool[]) hasCollided.Clone(),
				collisionPosition = (Vector3[]) collisionPosition.Clone(),
				collisionNormal = (Vector3[]) collisionNormal.Clone(),
				collisionTransform = (Transform[]) collisionTransform.Clone(),
				collisionGameObject = (GameObject[]) collisionGameObject.Clone(),
				collisionTransformPosition = (Vector3[]) collisionTransformPosition.Clone(),
				stickyPosition = (Vector3[]) stickyPosition.Clone()
			};
		}
	}
}
