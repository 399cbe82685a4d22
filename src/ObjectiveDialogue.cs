/*
 * Shows speech lines for the current objective at random intervals. After a first wait of 30 to 60
 * seconds, Start takes the first objective and starts a loop. The loop shows a random line from
 * that objective for 4 seconds, then waits between minTime and maxTime. Each completion reported
 * by ObjectiveManager moves index to the next entry and restarts the loop; after the last entry
 * nothing more is shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjectiveDialogue : MonoBehaviour {

	[System.Serializable]
	public class ObjectiveInfo {
		public Transform speaker;
		public string clearedId = string.Empty;
		public string[] objectiveText = new string[0];
	}

	public float minTime = 30f;
	public float maxTime = 180f;

	public ObjectiveInfo[] objectives = new ObjectiveInfo[0];

	private ObjectiveInfo currentObjective = new ObjectiveInfo();

	private int index;

	private ObjectiveManager manager;

	private void OnObjectiveCompleted(string objective) {
		currentObjective = null;

		index++;

		// Stops the running loop and also a Start that is still waiting, so Start cannot later
		// reset currentObjective to an older index.
		StopAllCoroutines();

		if (index < objectives.Length) {
			currentObjective = objectives[index];
			StartCoroutine(ObjectiveLoop());
		}
	}

	private IEnumerator ObjectiveLoop() {
		// The loop runs only while the cached manager is still the current singleton and ends once
		// it is replaced.
		while (manager == ObjectiveManager.Instance) {
			if (currentObjective != null) {
				var speech = UI.GetView<SpeechView>(ViewId.Speech);
				speech.Show(
					currentObjective.objectiveText[Random.Range(0, currentObjective.objectiveText.Length)],
					currentObjective.speaker, 4f);
			}

			yield return new WaitForSeconds(Random.Range(minTime, maxTime));
		}
	}

	private void Awake () {
		ObjectiveManager.OnObjectiveComplete += OnObjectiveCompleted;
		// Caches the singleton so the loop can tell when it changes.
		manager = ObjectiveManager.Instance;
	}

	private IEnumerator Start () {
		yield return new WaitForSeconds(Random.Range(30f, 60f));

		currentObjective = objectives[index];
		StartCoroutine(ObjectiveLoop());
	}

	private void OnDestroy () {
		ObjectiveManager.OnObjectiveComplete -= OnObjectiveCompleted;
	}
}
