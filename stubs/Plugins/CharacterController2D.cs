// Replacement of the Prime31 CharacterController2D plug-in: moves the object's box and stops it at
// the solid colliders of its platform mask.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class CharacterController2D : MonoBehaviour
	{
		public LayerMask platformMask = 0;
		public bool isGrounded;
		public Vector3 velocity;

		public event Action<RaycastHit2D> onControllerCollidedEvent;
		public event Action<Collider2D> onTriggerEnterEvent;
		public event Action<Collider2D> onTriggerExitEvent;

		readonly List<Collider2D> triggers = new List<Collider2D>();

		/// <summary>
		/// Moves horizontally, then vertically, as far as the platforms allow; grounded when a move
		/// down was stopped.
		/// </summary>
		public void move(Vector3 deltaMovement)
		{
			BoxCollider2D box = GetComponent<BoxCollider2D>();
			Vector3 moved = deltaMovement;
			Collider2D hitX = null, hitY = null;
			if (box != null) {
				Func<Collider2D, bool> blocks = c => c != box && !c.isTrigger && (platformMask & (1 << c.gameObject.layer)) != 0;
				Bounds bounds = box.bounds;
				moved.x = Physics2D.Sweep(bounds, 0, deltaMovement.x, blocks, out hitX);
				bounds.center += new Vector3(moved.x, 0, 0);
				moved.y = Physics2D.Sweep(bounds, 1, deltaMovement.y, blocks, out hitY);
			}
			isGrounded = deltaMovement.y < 0 && hitY != null;
			transform.position += new Vector3(moved.x, moved.y, 0);
			velocity = new Vector3(moved.x, moved.y, 0) / Time.deltaTime;
			if (hitX != null && onControllerCollidedEvent != null) {
				onControllerCollidedEvent(new RaycastHit2D { collider = hitX, normal = new Vector2(-Math.Sign(deltaMovement.x), 0) });
			}
			if (hitY != null && onControllerCollidedEvent != null) {
				onControllerCollidedEvent(new RaycastHit2D { collider = hitY, normal = new Vector2(0, -Math.Sign(deltaMovement.y)) });
			}
			if (box != null) {
				UpdateTriggers(box.bounds, box);
			}
		}

		/// <summary>
		/// In this stub, trigger enter and exit events come only from move, by box overlap.
		/// Prime31's controller forwards Unity's trigger messages instead, so here a hero standing
		/// still never enters a trigger.
		/// </summary>
		void UpdateTriggers(Bounds me, Collider2D own)
		{
			List<Collider2D> now = new List<Collider2D>();
			foreach (Collider2D c in Physics2D.Colliders()) {
				Bounds b = c.bounds;
				if (c != own && c.isTrigger && me.min.x < b.max.x && me.max.x > b.min.x && me.min.y < b.max.y && me.max.y > b.min.y) {
					now.Add(c);
				}
			}
			foreach (Collider2D c in triggers.ToArray()) {
				if (!now.Contains(c)) {
					triggers.Remove(c);
					if (onTriggerExitEvent != null) {
						onTriggerExitEvent(c);
					}
				}
			}
			foreach (Collider2D c in now) {
				if (!triggers.Contains(c)) {
					triggers.Add(c);
					if (onTriggerEnterEvent != null) {
						onTriggerEnterEvent(c);
					}
				}
			}
		}
	}
}
