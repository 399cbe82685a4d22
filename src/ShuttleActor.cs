using UnityEngine;

/// <summary>
/// Moves steadily along direction; touching it ends the game, falling too far behind opens the
/// death view.
/// </summary>
public class ShuttleActor : Actor {

	public PlayerActor russian;

	public float speed = 3f;
	public Vector3 direction = Vector3.right;

	public float maxAllowedDistance = 30f;

	public string endScene = string.Empty;

	private bool leftBehind;

	public override void CollisionEnter (Actor collisionActor) {
		base.CollisionEnter (collisionActor);

		EndGame();
	}

	private void EndGame() {
		// open end screen
		Application.LoadLevel(endScene);
	}

	private void Update () {
		transform.Translate(direction * Time.deltaTime * speed);

		if (!leftBehind && Vector3.Distance(russian.transform.position, transform.position) > maxAllowedDistance) {
			// Opened once, so closing the view is not undone while out of range.
			leftBehind = true;
			UI.OpenView(ViewId.Death, true);
		}
	}
}
