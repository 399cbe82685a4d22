/*
 * Watches ObjectiveManager completions and calls CompleteObjectives once every name in
 * targetObjectives is completed; CompleteObjectives then unsubscribes, so it runs once.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectiveListener : MonoBehaviour {

	public List<string> targetObjectives = new List<string>();

	public virtual void CompleteObjectives()
	{
		ObjectiveManager.OnObjectiveComplete -= OnObjectiveCompleted;
	}

	private void OnObjectiveCompleted(string objective) {
		if (targetObjectives.Contains(objective)) {
			// Walks the targets in order and stops at the first one not yet done, so the call
			// happens only after all are done; for example, with targets A and B and only A done,
			// the loop breaks at B.
			for (int i = 0; i < targetObjectives.Count; i++) {
				if (ObjectiveManager.CompletedObjectives.Contains(targetObjectives[i])) {
					if (i == targetObjectives.Count - 1) {
						CompleteObjectives();
					}
				} else {
					break;
				}
			}
		}
	}

	protected virtual void Start ()
	{
		ObjectiveManager.OnObjectiveComplete += OnObjectiveCompleted;
	}

	private void OnDestroy () {
		ObjectiveManager.OnObjectiveComplete -= OnObjectiveCompleted;
	}
}
