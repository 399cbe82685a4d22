using UnityEngine;

/// <summary>
/// While enabled, keeps its camera upright however the body it hangs from turns.
/// </summary>
public class CameraCorrect : MonoBehaviour {

	void LateUpdate () {
		// Runs after the others have moved, so the turn of the parent never reaches the view.
		transform.rotation = Quaternion.identity;
	}
}
