/*
 * Swings the american body around this object from mouse input. Holding the left button rotates it
 * counter-clockwise and the right button clockwise, and the speed builds through a force factor
 * that grows up to about maxForce. Releasing a button launches the american along its up axis,
 * using the last rotation step and the built-up force, and then resets force. Animation flags on
 * the actor's AnimationModule track the swing direction. The static alive flag, set again on Awake
 * and cleared by PlayerActor on death, gates all of this.
 */
using UnityEngine;

public class BasicCharacterMove : MonoBehaviour {

	/// <summary>
	/// Static, so every instance shares it and PlayerActor can clear it.
	/// </summary>
	public static bool alive = true;

	float rotateAmount;
	float force;

	public GameObject arm;

	private float maxForce = 1.1f;
	
	public float moveSpeed = 2;
	public float throwForce = 10;
	public float swingSpeed = 15;
	public float reelSpeed = 1f;
	public float minShrink = 0.1f;
	
	public float windUpTime = 1f;

	public BoxCollider2D coll;
	public GameObject american;
	public Actor actor;
	bool canThrow = true;
	
	public Transform[] linksInChain = new Transform[0];

	private void FixedUpdate () {
		if (alive) {
			if (Input.GetMouseButton(0)) {
				// With swingSpeed 15, a fixedDeltaTime of 0.02 and force 1, each step turns
				// 15*1*0.02*10 = 3 degrees.
				rotateAmount = swingSpeed * force * Time.fixedDeltaTime * 10f;
				// Force grows by one tick's time until it reaches or passes 1.1, so it can
				// overshoot by less than one step.
				if (force < maxForce) {
					force += Time.fixedDeltaTime;
				}
				american.transform.RotateAround(transform.position, Vector3.forward, rotateAmount);

				if (!actor.GetModule<AnimationModule>().GetBool("RotatingCounterClockwise")) {
					actor.GetModule<AnimationModule>().SetBool("RotatingCounterClockwise", true);
				}
			} else if (Input.GetMouseButton(1)) {
				rotateAmount = swingSpeed * force * Time.fixedDeltaTime * 10f;
				if (force < maxForce) {
					force += Time.fixedDeltaTime;
				}
				american.transform.RotateAround(transform.position, -Vector3.forward, rotateAmount);

				if (!actor.GetModule<AnimationModule>().GetBool("RotatingClockwise")) {
					actor.GetModule<AnimationModule>().SetBool("RotatingClockwise", true);
				}
			} else {
				if (actor.GetModule<AnimationModule>().GetBool("RotatingClockwise")) {
					actor.GetModule<AnimationModule>().SetBool("RotatingClockwise", false);
				}

				if (actor.GetModule<AnimationModule>().GetBool("RotatingCounterClockwise")) {
					actor.GetModule<AnimationModule>().SetBool("RotatingCounterClockwise", false);
				}
			}
		}
	}

	private void Update ()
	{
		if (alive && Input.GetMouseButtonUp(0))
		{
			// Dividing by fixedDeltaTime turns the last step back into a rate: 3/0.02 = 150, and
			// times force 1 and -10 that gives a push of 1500 against the up axis.
			Vector3 swingForce = american.transform.up * (rotateAmount / Time.fixedDeltaTime) * force * -10;

			american.rigidbody2D.velocity = Vector2.zero;
			american.rigidbody2D.AddForce (new Vector2 (swingForce.x, swingForce.y));
			force = 0;
		}

		if(alive && Input.GetMouseButtonUp(1))
		{
			// Only the right-button release also makes this object's own body non-kinematic.
			rigidbody2D.isKinematic = false;

			Vector3 swingForce = american.transform.up * (rotateAmount / Time.fixedDeltaTime) * force * -10;

			american.rigidbody2D.velocity = Vector2.zero;
			american.rigidbody2D.AddForce (new Vector2 (swingForce.x, swingForce.y));
			force = 0;
		}
	}

	private void Awake() {
		// Sets the shared flag again when a new instance loads, because a static keeps its value
		// after an earlier death.
		alive = true;
	}
}
