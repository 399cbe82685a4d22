using UnityEngine;
using System.Collections;

/// <summary>
/// Tracks health and blocks further damage for coolDownTime seconds after each hit.
/// </summary>
public class HealthModule : ActorModule {

	/// <summary>
	/// The maximum health a unit can have - this may be part of an upgradable system
	/// </summary>
	public float maxHealth = 3f;

	/// <summary>
	/// What health the unit starts with - capped at the maximum health
	/// </summary>
	public float startingHealth = 3f;

	/// <summary>
	/// Time before the unit can receive damage again
	/// </summary>
	public float coolDownTime = 1f;

	/// <summary>
	/// Current state of health - this is what you read to gauge what the unit's health is
	/// </summary>
	public float currentHealth = 0f;

	private bool cooledDown = true;

	public virtual void Damage(float amount, string deathType = "") {
		// Hits during the cooldown are dropped entirely, not queued.
		if (cooledDown) {

			Debug.Log ("current health : " + currentHealth + " - " + amount);

			currentHealth -= amount;
			cooledDown = false;

			StartCoroutine(CoolDown());
	
			// Health can go negative; any value at or below zero kills once per accepted hit.
			if (currentHealth <= 0f) {
				Die(deathType);	
			}
		}
	}

	protected virtual void Die(string deathType) {
		Owner.Die(deathType);
	}

	public override void Activate (Actor owner) {
		base.Activate(owner);

		// Same clamp as Start, e.g. maxHealth 3 and startingHealth 5 gives 3.
		currentHealth = Mathf.Min(maxHealth, startingHealth);
	}

	private IEnumerator CoolDown() {

		yield return new WaitForSeconds(coolDownTime);

		cooledDown = true;
	}
	
	private void Start () {

		currentHealth = Mathf.Min(maxHealth, startingHealth);
	}
}
