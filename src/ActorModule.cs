/*
 * Base for components placed under an Actor; it holds a reference back to the owning Actor.
 */
using UnityEngine;

public class ActorModule : MonoBehaviour {

	private Actor owner;

	public Actor Owner {
		get {return owner;}
		set {owner = value;}
	}

	public virtual void Activate(Actor owner) {
		this.owner = owner;
	}

	public virtual void Deactivate() {}

}
