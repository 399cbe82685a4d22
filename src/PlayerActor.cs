/*
 * Represents the player pair through the russian and american animators. A collision may make the
 * player grunt and speak, limited by oddsOfGrunt and a cooldown. Die does not call the base, so
 * the object is not destroyed and OnActorDeath is not raised. Instead it stops both bodies, clears
 * the shared alive flag, plays a sound and animation for the death type, and opens the death view
 * after 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class PlayerActor : Actor {

	public Animator russian;
	public Animator american;

	public AudioClip electrocutedSoundClip;
	public AudioClip incineratedSoundClip;

	public string[] speechPhrases = new string[0];
	public AudioClip[] gruntNoises = new AudioClip[0];

	public float audioCooldown = 1f;
	/// <summary>
	/// Percent chance, from 0 to 100, that a collision triggers a grunt.
	/// </summary>
	public float oddsOfGrunt = 30f;

	private bool canSpeak = true;

	public override void CollisionEnter(Actor collisionActor) {
		base.CollisionEnter(collisionActor);

		// With oddsOfGrunt at 30, Random.Range(0f, 100f) < 30 passes about 30 percent of the time.
		if (canSpeak && BasicCharacterMove.alive && Random.Range(0f, 100f) < oddsOfGrunt) {
			var noiseIndex = Random.Range(0, gruntNoises.Length);
			AudioManager.PlayAtPoint(transform.position, gruntNoises[noiseIndex]);

			var speech = UI.GetView<SpeechView>(ViewId.Speech);
			speech.Show(speechPhrases[Random.Range(0, speechPhrases.Length)], transform, 2f);

			canSpeak = false;
			StartCoroutine(CountDown());
		}
	}

	public override void Die(string deathType) {
		// The base Die is skipped, so no OnActorDeath event is raised and no Destroy happens.
		StartCoroutine(DieCoroutine(deathType));
	}

	private IEnumerator CountDown() {
		yield return new WaitForSeconds(audioCooldown);
		canSpeak = true;
	}

	private IEnumerator DieCoroutine(string deathType) {
		russian.gameObject.rigidbody2D.velocity = Vector2.zero;
		american.gameObject.rigidbody2D.velocity = Vector2.zero;

		BasicCharacterMove.alive = false;

		Debug.Log("death type : " + deathType);

		// Layer 2 on russian and layer 1 on american match the layers OxygenCountdown sets; both
		// are set back to 0 after the delay.
		russian.SetLayerWeight(2, 1f);
		american.SetLayerWeight(1, 1f);

		// Any other death type, including the empty string, gets no sound and no animation flag.
		if (deathType == "incineration") {
			AudioManager.PlayAtPoint(russian.transform.position, incineratedSoundClip);

			russian.SetBool("incinerated", true);
			american.SetBool("incinerated", true);
		} else if (deathType == "electrocution") {
			AudioManager.PlayAtPoint(russian.transform.position, electrocutedSoundClip);

			russian.SetBool("electrocuted", true);
			american.SetBool("electrocuted", true);
		}

		yield return new WaitForSeconds(3f);

		UI.OpenView(ViewId.Death, true);

		russian.SetLayerWeight(2, 0f);
		american.SetLayerWeight(1, 0f);
	}
}
