/*
 * Forwards 2D collisions to the owning Actor's CollisionEnter and CollisionExit, but only when the
 * other object has an Actor whose type is in affectedTypes.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class ActorCollider : ActorModule {

	private Collider cachedCollider;

	public List<ActorType> affectedTypes = new List<ActorType>();


	public Collider CachedCollider {
		// Reads the attached Collider through Component.collider once and reuses it afterwards.
		get {return cachedCollider ?? (cachedCollider = collider);}
		set {cachedCollider = value;}
	}

	protected virtual void OnCollisionEnter2D (Collision2D col) {
		var actor = col.gameObject.GetComponent<Actor>();

		if (actor && affectedTypes.Contains(actor.type)) {
			Owner.CollisionEnter(actor);
		}
	}

	protected virtual void OnCollisionExit2D (Collision2D col) {
		var actor = col.gameObject.GetComponent<Actor>();

		if (actor && affectedTypes.Contains(actor.type)) {
			Owner.CollisionExit(actor);
		}
	}

	public override void Activate (Actor owner) {
		base.Activate (owner);

		// Points the owner's CachedCollider at this module's collider instead of the first one
		// found in its children.
		Owner.CachedCollider = CachedCollider;
	}

}
