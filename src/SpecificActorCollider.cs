/*
 * Extends ActorCollider so that a collision is also forwarded when the other actor's id is listed,
 * not only when its type is.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class SpecificActorCollider : ActorCollider {

	public List<ActorId> affectedIds = new List<ActorId>();

	protected override void OnCollisionEnter2D (Collision2D col) {
		var actor = col.gameObject.GetComponent<Actor>();

		if (actor) {
			// Either match is enough, and an actor listed both ways still triggers only once.
			if (affectedTypes.Contains(actor.type) || affectedIds.Contains(actor.id)) {
				Owner.CollisionEnter(actor);
			}
		}
	}

	protected override void OnCollisionExit2D (Collision2D col) {
		var actor = col.gameObject.GetComponent<Actor>();

		if (actor) {
			if (affectedTypes.Contains(actor.type) || affectedIds.Contains(actor.id)) {
				Owner.CollisionExit(actor);
			}
		}
	}

}
