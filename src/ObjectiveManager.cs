/*
 * Holds the scene's objective list and the completed names behind a singleton that is found in the
 * scene or loaded from Resources. It raises static events as objectives complete.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectiveManager : MonoBehaviour {
	
	public List<string> objectives = new List<string>();

	public delegate void ObjectiveEvent(string objectiveName);
	public delegate void ObjectivesCompleteEvent();

	/// <summary>
	/// Static events outlive any manager instance, so subscribers remove themselves in OnDestroy,
	/// as the listeners here do.
	/// </summary>
	public static event ObjectiveEvent OnObjectiveComplete = (a) => {};
	public static event ObjectivesCompleteEvent OnAllObjectivesComplete = () => {};

	private List<string> completedObjectives = new List<string>();

	private static ObjectiveManager instance;

	public static ObjectiveManager Instance {
		get {
			if (!instance) {
				instance = FindObjectOfType<ObjectiveManager>();

				if (!instance) {
					// Instantiates the _ObjectiveManager resource when the scene has no manager.
					instance = Instantiate(Resources.Load("_ObjectiveManager", typeof(ObjectiveManager))) as ObjectiveManager;
				}
			}

			return instance;
		}
	}

	public static List<string> CompletedObjectives {
		get {return Instance.completedObjectives;}
	}

	public static void ResetObjectives() {
		Instance.completedObjectives.Clear();
	}

	public static void CompleteObjective(string objective) {
		if (Instance.objectives.Contains(objective)) {
			// Adds without checking for duplicates, so callers such as OxygenSwitch check
			// CompletedObjectives first.
			Instance.completedObjectives.Add(objective);
			OnObjectiveComplete(objective);
		}

		// Checked on every call, even for an unknown name; with 3 objectives, the third completion
		// raises the event.
		if (Instance.completedObjectives.Count == Instance.objectives.Count) {
			OnAllObjectivesComplete();
		}
	}
}
