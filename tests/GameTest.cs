using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Sets up the engine stand-in as the host does: the two resources registered, saves in a
/// temporary folder; levels are built the way the engine loads them.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());

	protected GameTest()
	{
		Engine.Reset();
		Session.ClearSession();
		// A level's BasicCharacterMove sets this on Awake.
		BasicCharacterMove.alive = true;
		Application.persistentDataPath = dataPath;
		Engine.RegisterResource("_UI", Engine.Prefab(GamePrefabs.BuildUI));
		Engine.RegisterResource("_ObjectiveManager", Engine.Prefab(GamePrefabs.BuildObjectiveManager));
	}

	public void Dispose()
	{
		Engine.Reset();
		if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
	}

	/// <summary>
	/// Loads the level at the end of a frame, then runs a frame so its objects start.
	/// </summary>
	protected static void Load(string level, Action build)
	{
		Engine.RegisterLevel(level, build);
		Application.LoadLevel(level);
		Engine.Step();
		Engine.Step();
	}

	protected static void StartGame()
	{
		Load("Main", () => Make<OpenView>("Open Title").id = ViewId.Title);
	}

	protected static T Make<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	protected static Camera MakeCamera()
	{
		var camera = Make<Camera>("Main Camera");
		camera.tag = "MainCamera";
		return camera;
	}

	protected static AudioClip Clip(string name, float seconds)
	{
		return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
	}

	/// <summary>
	/// An actor whose child ActorCollider forwards contacts with the listed types.
	/// </summary>
	protected static T MakeActor<T>(string name, ActorType type, params ActorType[] affected) where T : Actor
	{
		var actor = Make<T>(name);
		actor.type = type;
		var collider = Make<ActorCollider>(name + " Collider");
		collider.transform.SetParent(actor.transform);
		collider.affectedTypes.AddRange(affected);
		return actor;
	}

	protected static HealthModule AddHealth(Actor actor, float health)
	{
		var module = actor.gameObject.AddComponent<HealthModule>();
		module.maxHealth = module.startingHealth = health;
		return module;
	}

	/// <summary>
	/// A contact as the physics engine reports it, on the object holding the collider.
	/// </summary>
	protected static void Hit(Actor target, Actor other)
	{
		target.GetComponentInChildren<ActorCollider>().SendMessage("OnCollisionEnter2D", new Collision2D(other.gameObject));
	}
}
