/*
 * The first time a qualifying actor touches it, completes its objective, plays a sound and swaps
 * the button sprite.
 */
using UnityEngine;

public class OxygenSwitch : Actor {

	public AudioClip activateSound;
	public SpriteRenderer button;
	public Sprite pushedButton;
	public string completedObjective = string.Empty;

	public override void CollisionEnter(Actor collisionActor) {
		base.CollisionEnter(collisionActor);

		// This check stops repeated hits from completing the objective again.
		if (!ObjectiveManager.CompletedObjectives.Contains(completedObjective)) {
			AudioManager.PlayAtPoint(collisionActor.transform, activateSound);
			ObjectiveManager.CompleteObjective(completedObjective);
			button.sprite = pushedButton;
		}
	}
}
