/*
 * Clears the completed objectives when this object awakes.
 */
using UnityEngine;

public class ResetObjectives : MonoBehaviour {

	private void Awake() {
		ObjectiveManager.ResetObjectives();
	}
}
