/*
 * Takes one point of damage from each qualifying hit, at most once every coolDownTime seconds, and
 * plays a random smash sound at the hitting actor.
 */
using UnityEngine;
using System.Collections;

public class BreakableWall : Actor {

	public AudioClip[] smashSounds = new AudioClip[0];

	public float coolDownTime = 1f;

	private bool cooledDown = true;

	public override void CollisionEnter(Actor collisionActor) {
		base.CollisionEnter(collisionActor);

		if (cooledDown) {
			Debug.Log("this is a test");
			cooledDown = false;

			// The integer Random.Range excludes its upper bound, so the index stays inside the
			// array.
			AudioManager.PlayAtPoint(collisionActor.transform, smashSounds[Random.Range(0, smashSounds.Length)]);

			Damage(1f, string.Empty);

			StartCoroutine(CoolDown());
		}
	}

	private IEnumerator CoolDown() {

		yield return new WaitForSeconds(coolDownTime);

		cooledDown = true;
	}
}
