using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
	[Fact]
	public void MouseButtonsSwingTheAmericanRoundTheRussianAndReleaseThrowsIt()
	{
		BasicCharacterMove move = null;
		Animator animator = null;
		Load("ISS", () => {
			var russian = MakeActor<Actor>("Russian", ActorType.Player);
			russian.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
			var module = Make<AnimationModule>("Russian Body");
			module.transform.SetParent(russian.transform);
			animator = module.controller = module.gameObject.AddComponent<Animator>();
			move = russian.gameObject.AddComponent<BasicCharacterMove>();
			move.actor = russian;
			move.american = Make<Rigidbody2D>("American").gameObject;
			move.american.transform.position = new Vector3(0f, 2f, 0f);
		});
		var american = move.american.transform;

		Engine.SetMouseButton(0, true);
		Engine.Run(0.5f);
		Assert.True(american.position.x < -0.3f);
		Assert.Equal(2f, american.position.magnitude, 3);
		Assert.True(animator.GetBool("RotatingCounterClockwise"));

		Engine.SetMouseButton(0, false);
		Engine.Step();
		Assert.False(animator.GetBool("RotatingCounterClockwise"));
		var thrown = move.american.rigidbody2D.velocity;
		Assert.True(new Vector3(thrown.x, thrown.y).magnitude > 1f);

		var x = american.position.x;
		Engine.SetMouseButton(1, true);
		Engine.Run(0.5f);
		Assert.True(american.position.x > x);
		Assert.True(animator.GetBool("RotatingClockwise"));
		Engine.SetMouseButton(1, false);
		Engine.Step();
		Assert.False(animator.GetBool("RotatingClockwise"));
		Assert.False(move.rigidbody2D.isKinematic);

		BasicCharacterMove.alive = false;
		x = american.position.x;
		Engine.SetMouseButton(0, true);
		Engine.Run(0.5f);
		Assert.Equal(x, american.position.x);
		Assert.False(animator.GetBool("RotatingCounterClockwise"));
	}

	[Fact]
	public void TetherPointsTheAmericanAtTheRussianDrawsTheLineAndIgnoresTheLink()
	{
		Transform russian = null;
		GameObject american = null, link = null;
		Load("ISS", () => {
			russian = Make<BoxCollider2D>("Russian").transform;
			russian.position = new Vector3(3f, 4f, 5f);
			american = new GameObject("American");
			american.AddComponent<AmericanLook>().russian = russian;
			var line = american.AddComponent<LineRendererCompensation>();
			line.lineRenderer = american.AddComponent<LineRenderer>();
			line.top = russian;
			link = Make<BoxCollider2D>("Link").gameObject;
			link.AddComponent<Link>().russian = russian;
		});

		Assert.True(Vector3.Distance(american.transform.up, new Vector3(0.6f, 0.8f, 0f)) < 1e-4f);
		Assert.Equal(new Vector3(3f, 4f, 1f), american.GetComponent<LineRenderer>().GetPosition(1));
		Assert.Equal(Vector3.zero, american.GetComponent<LineRenderer>().GetPosition(0));
		Assert.True(Physics2D.GetIgnoreCollision(russian.collider2D, link.GetComponent<Collider2D>()));
	}

	[Fact]
	public void HazardDamagesListedTypesOncePerCooldownUntilTheActorDies()
	{
		Hazard hazard = null;
		Actor russian = null, ally = null;
		HealthModule health = null;
		Load("ISS", () => {
			hazard = MakeActor<Hazard>("Wires", ActorType.Hazard, ActorType.Player);
			russian = MakeActor<Actor>("Russian", ActorType.Player);
			russian.id = ActorId.Russian;
			health = AddHealth(russian, 2f);
			ally = MakeActor<Actor>("Robot", ActorType.Ally);
			AddHealth(ally, 2f);
		});
		ActorId died = ActorId.None;
		russian.OnActorDeath += id => died = id;

		Hit(hazard, ally);
		Assert.Equal(2f, ally.GetModule<HealthModule>().currentHealth);
		Hit(hazard, russian);
		Hit(hazard, russian);
		Assert.Equal(1f, health.currentHealth);

		Engine.Run(1.1f);
		Hit(hazard, russian);
		Assert.Equal(ActorId.Russian, died);
		Assert.True(russian == null);
	}

	[Fact]
	public void SpecificColliderForwardsListedIdsAsWellAsTypes()
	{
		Hazard hazard = null;
		Actor russian = null, american = null;
		Load("ISS", () => {
			hazard = Make<Hazard>("Laser");
			Make<SpecificActorCollider>("Laser Collider").transform.SetParent(hazard.transform);
			hazard.GetComponentInChildren<SpecificActorCollider>().affectedIds.Add(ActorId.American);
			russian = MakeActor<Actor>("Russian", ActorType.Player);
			russian.id = ActorId.Russian;
			AddHealth(russian, 3f);
			american = MakeActor<Actor>("American", ActorType.Player);
			american.id = ActorId.American;
			AddHealth(american, 3f);
		});

		Hit(hazard, russian);
		Hit(hazard, american);
		Assert.Equal(3f, russian.GetModule<HealthModule>().currentHealth);
		Assert.Equal(2f, american.GetModule<HealthModule>().currentHealth);
	}

	Actor crate;

	PlayerActor LoadPlayers()
	{
		PlayerActor player = null;
		Load("ISS", () => {
			MakeCamera();
			player = MakeActor<PlayerActor>("Russian", ActorType.Player, ActorType.Neutral);
			player.russian = player.gameObject.AddComponent<Animator>();
			player.american = Make<Animator>("American");
			player.gameObject.AddComponent<Rigidbody2D>();
			player.american.gameObject.AddComponent<Rigidbody2D>();
			player.speechPhrases = new[] { "Oof" };
			player.gruntNoises = new[] { Clip("grunt", 0.5f) };
			player.electrocutedSoundClip = Clip("zap", 0.5f);
			crate = MakeActor<Actor>("Crate", ActorType.Neutral);
		});
		return player;
	}

	[Fact]
	public void PlayerGruntsAndSpeaksOnContactThenWaitsForTheCooldown()
	{
		var player = LoadPlayers();
		player.oddsOfGrunt = 100f;
		var speech = UI.GetView<SpeechView>(ViewId.Speech);

		Hit(player, crate);
		Assert.True(speech.IsOpen);
		Assert.Equal("Oof", speech.speechArea.GetComponentInChildren<SpeechBubble>().label.text);
		Assert.Same(player.gruntNoises[0], AudioManager.SoundSource.clip);
		Assert.True(AudioManager.SoundSource.isPlaying);

		Hit(player, crate);
		Assert.Single(speech.speechArea.GetComponentsInChildren<SpeechBubble>());
		Engine.Run(1.1f);
		Hit(player, crate);
		Assert.Equal(2, speech.speechArea.GetComponentsInChildren<SpeechBubble>().Length);
	}

	[Fact]
	public void ElectrocutionStopsThePlayersAndOpensTheDeathViewAfterThreeSeconds()
	{
		var player = LoadPlayers();
		player.rigidbody2D.velocity = new Vector2(3f, 1f);
		player.american.rigidbody2D.velocity = new Vector2(-2f, 4f);

		player.Die("electrocution");
		Assert.Equal(Vector2.zero, player.rigidbody2D.velocity);
		Assert.Equal(Vector2.zero, player.american.rigidbody2D.velocity);
		Assert.False(BasicCharacterMove.alive);
		Assert.True(player.russian.GetBool("electrocuted") && player.american.GetBool("electrocuted"));
		Assert.False(player.russian.GetBool("incinerated"));
		Assert.Same(player.electrocutedSoundClip, AudioManager.SoundSource.clip);
		Assert.Equal(1f, player.russian.GetLayerWeight(2));

		Engine.Run(2.9f);
		Assert.False(UI.GetView(ViewId.Death).IsOpen);
		Engine.Run(0.2f);
		Assert.True(UI.GetView(ViewId.Death).IsOpen);
		Assert.Equal(0f, player.russian.GetLayerWeight(2));
		Assert.True(player);
	}

	[Fact]
	public void GameOverContinueReloadsTheLevelAndQuitLoadsMain()
	{
		Load("ISS", () => Make<ObjectiveManager>("Objectives").objectives.Add("oxygen"));
		ObjectiveManager.CompleteObjective("oxygen");
		var gameOver = UI.GetView<GameOverView>(ViewId.Death);

		gameOver.Open();
		gameOver.continueButton.onClick.Invoke();
		Assert.False(gameOver.IsOpen);
		Assert.Empty(ObjectiveManager.CompletedObjectives);
		Engine.Step();
		Assert.Equal("Load", Application.loadedLevelName);

		var builds = 0;
		Load("Moon", () => builds++);
		gameOver.Open();
		gameOver.continueButton.onClick.Invoke();
		Engine.Step();
		Assert.Equal(2, builds);

		gameOver.Open();
		gameOver.quitButton.onClick.Invoke();
		Engine.Step();
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void BreakableWallSmashesOncePerCooldownAndBreaks()
	{
		BreakableWall wall = null;
		Actor russian = null;
		Load("ISS", () => {
			wall = MakeActor<BreakableWall>("Wall", ActorType.Neutral, ActorType.Player);
			wall.smashSounds = new[] { Clip("smash", 0.5f) };
			AddHealth(wall, 2f);
			russian = MakeActor<Actor>("Russian", ActorType.Player);
		});
		var broken = false;
		wall.OnActorDeath += id => broken = true;

		Hit(wall, russian);
		Hit(wall, russian);
		Assert.Equal(1f, wall.GetModule<HealthModule>().currentHealth);
		Assert.Same(wall.smashSounds[0], AudioManager.SoundSource.clip);

		Engine.Run(1.1f);
		Hit(wall, russian);
		Assert.True(broken);
		Assert.True(wall == null);
	}

	[Fact]
	public void ShuttleMovesEndsTheGameOnContactAndOpensDeathWhenLeftBehind()
	{
		ShuttleActor shuttle = null;
		Load("ISS", () => {
			shuttle = MakeActor<ShuttleActor>("Shuttle", ActorType.Neutral, ActorType.Player);
			shuttle.endScene = "Ending";
			shuttle.russian = MakeActor<PlayerActor>("Russian", ActorType.Player);
		});
		var start = shuttle.transform.position.x;

		Engine.Run(1f);
		Assert.Equal(start + 3f, shuttle.transform.position.x, 1);
		Assert.False(UI.GetView(ViewId.Death).IsOpen);

		shuttle.russian.transform.position = new Vector3(-40f, 0f, 0f);
		Engine.Step();
		Assert.True(UI.GetView(ViewId.Death).IsOpen);

		Hit(shuttle, shuttle.russian);
		Engine.Step();
		Assert.Equal("Ending", Application.loadedLevelName);
	}
}
