/*
 * Damages any actor reported to CollisionEnter by damageAmount and passes deathType along.
 */
using UnityEngine;

public class Hazard : Actor {

	public float damageAmount = 1f;
	public string deathType = string.Empty;

	public override void CollisionEnter(Actor collisionActor) {
		collisionActor.Damage(damageAmount, deathType);
	}

}
