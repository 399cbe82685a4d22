/*
 * Acts as the hub of an entity. On Awake it gathers every ActorModule in its children and sets
 * itself as their Owner, so the modules can send collisions and damage back through it. Damage is
 * forwarded to a HealthModule. Die raises OnActorDeath and then destroys the GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Actor : MonoBehaviour {

	public delegate void ActorEvent(ActorId id);
	/// <summary>
	/// Starting with an empty handler means raising the event never needs a null check.
	/// </summary>
	public event ActorEvent OnActorDeath = (a) => {};

	public ActorId id;
	public ActorType type;

	private Transform cachedTransform;
	private Collider cachedCollider;

	private List<ActorModule> modules = new List<ActorModule>();

	public Transform CachedTransform {
		// Looks up the transform on first read and reuses it afterwards.
		get {return cachedTransform ?? (cachedTransform = transform);}
		set {cachedTransform = value;}
	}

	public Collider CachedCollider {
		// Takes the first Collider found in this object or its children, unless one was assigned
		// earlier.
		get {return cachedCollider ?? (cachedCollider = GetComponentInChildren<Collider>());}
		set {cachedCollider = value;}
	}

	public List<ActorModule> Modules {
		get {return modules;}
	}


	public T GetModule<T> () where T : ActorModule {
		// Returns the first module that is a T, so a subclass of T also matches; the order is the
		// one GetComponentsInChildren gave at Awake.
		var module = modules.FirstOrDefault(m => m is T);

		if (module) {
			return module as T;
		}

		return null;
	}

	public virtual void Damage (float amount, string deathType) {
		// Requires a HealthModule among the modules.
		GetModule<HealthModule>().Damage(amount, deathType);
	}

	public virtual void Die (string deathType) {
		OnActorDeath(id); // notify subscribers

		Destroy(gameObject);
	}

	public virtual void CollisionEnter (Actor collisionActor) {}

	public virtual void CollisionExit (Actor collisionActor) {}

	protected virtual void Awake () {
		// Replaces the list, so only modules present at Awake are registered; Owner is set
		// directly, so module Activate overrides do not run here.
		modules = GetComponentsInChildren<ActorModule>().ToList();
		modules.ForEach(v => v.Owner = this);
	}
}
