/*
 * Completes an objective once the target actors have died, counting deaths through each target's
 * OnActorDeath event.
 */
using UnityEngine;
using System.Collections.Generic;

public class VentsListener : MonoBehaviour {

	public string completedObjective = string.Empty;

	public List<Actor> targets = new List<Actor>();

	private int clearedTargets = 0;

	public void VentsCleared()
	{
		Debug.Log("ALL vents cleared - firing objective manager message");
		ObjectiveManager.CompleteObjective(completedObjective);
	}

	private void OnVentCleared(ActorId id)
	{
		Debug.Log("vent cleared");
		clearedTargets++;
		// Counts death events, not distinct actors; with 3 targets, the third death fires the
		// objective.
		if (clearedTargets >= targets.Count)
		{
			VentsCleared();
		}
	}
	
	private void Awake () 
	{
		foreach(Actor target in targets)
		{
			// Subscribes in Awake, before any target could die in play.
			target.OnActorDeath += OnVentCleared;
		}
	}
}
