using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void ObjectivesCompleteThroughSwitchAndVentsAndOpenTheDoor()
	{
		OxygenSwitch button = null;
		Actor russian = null;
		var vents = new List<Actor>();
		GameObject door = null;
		Load("ISS", () => {
			Make<ObjectiveManager>("Objectives").objectives.AddRange(new[] { "oxygen", "vents" });
			button = MakeActor<OxygenSwitch>("Switch", ActorType.Objective, ActorType.Player);
			button.completedObjective = "oxygen";
			button.activateSound = Clip("click", 0.5f);
			button.button = button.gameObject.AddComponent<SpriteRenderer>();
			button.pushedButton = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), Vector2.zero);
			russian = MakeActor<Actor>("Russian", ActorType.Player);
			for (var i = 0; i < 2; i++)
			{
				vents.Add(Make<Actor>("Vent"));
				AddHealth(vents[i], 1f);
			}
			var listener = Make<VentsListener>("Vents");
			listener.completedObjective = "vents";
			listener.targets.AddRange(vents);
			var doorListener = Make<DoorListener>("Door Listener");
			doorListener.targetObjectives.AddRange(new[] { "oxygen", "vents" });
			doorListener.door = door = new GameObject("Door");
			door.SetActive(false);
		});
		var completed = new List<string>();
		var allComplete = 0;
		ObjectiveManager.ObjectiveEvent onComplete = completed.Add;
		ObjectiveManager.ObjectivesCompleteEvent onAll = () => allComplete++;
		ObjectiveManager.OnObjectiveComplete += onComplete;
		ObjectiveManager.OnAllObjectivesComplete += onAll;
		try
		{
			Assert.True(door.activeSelf);
			ObjectiveManager.CompleteObjective("cake");
			Hit(button, russian);
			Hit(button, russian);
			Assert.Equal(new[] { "oxygen" }, completed);
			Assert.Same(button.pushedButton, button.button.sprite);
			Assert.Same(button.activateSound, AudioManager.SoundSource.clip);

			vents[0].Damage(1f, string.Empty);
			Assert.Single(completed);
			Assert.True(door.activeSelf);
			vents[1].Damage(1f, string.Empty);
			Assert.Equal(new[] { "oxygen", "vents" }, completed);
			Assert.False(door.activeSelf);
			Assert.Equal(1, allComplete);

			Engine.Build(() => Make<ResetObjectives>("Reset"));
			Assert.Empty(ObjectiveManager.CompletedObjectives);
		}
		finally
		{
			ObjectiveManager.OnObjectiveComplete -= onComplete;
			ObjectiveManager.OnAllObjectivesComplete -= onAll;
		}
	}

	[Fact]
	public void ObjectiveHintsStartAfterHalfAMinuteAndFollowCompletions()
	{
		Load("ISS", () => {
			MakeCamera();
			Make<ObjectiveManager>("Objectives").objectives.AddRange(new[] { "oxygen", "vents" });
			var dialogue = Make<ObjectiveDialogue>("Hints");
			var speaker = new GameObject("Russian").transform;
			dialogue.objectives = new[] {
				new ObjectiveDialogue.ObjectiveInfo { speaker = speaker, clearedId = "oxygen", objectiveText = new[] { "Find the switch" } },
				new ObjectiveDialogue.ObjectiveInfo { speaker = speaker, clearedId = "vents", objectiveText = new[] { "Clear the vents" } }
			};
		});
		var speech = UI.GetView<SpeechView>(ViewId.Speech);

		Engine.Run(29.9f);
		Assert.False(speech.IsOpen);
		while (!speech.IsOpen && Time.time < 61f) Engine.Step(0.1f);
		Assert.Equal("Find the switch", speech.speechArea.GetComponentInChildren<SpeechBubble>().label.text);

		ObjectiveManager.CompleteObjective("oxygen");
		Assert.Equal("Clear the vents", speech.speechArea.GetComponentsInChildren<SpeechBubble>().Last().label.text);
	}

	[Fact]
	public void OxygenRunsOutOnTheHudMeterAndKillsBothPlayers()
	{
		OxygenCountdown countdown = null;
		Load("ISS", () => {
			countdown = Make<OxygenCountdown>("Oxygen");
			countdown.oxygenAmount = 2f;
			countdown.meterColor = Color.red;
			countdown.breathing = Clip("breathing", 4f);
			var russian = Make<Animator>("Russian");
			var american = Make<Animator>("American");
			foreach (var body in new[] { russian, american })
			{
				body.gameObject.AddComponent<Rigidbody2D>();
				var player = body.gameObject.AddComponent<PlayerActor>();
				player.russian = countdown.russian = russian;
				player.american = countdown.american = american;
			}
		});
		Assert.True(countdown.russian.GetBool("suffocated") && countdown.american.GetBool("suffocated"));
		Assert.Equal(1f, countdown.russian.GetLayerWeight(2));
		Assert.Same(countdown.breathing, AudioManager.MusicSource.clip);
		Assert.True(AudioManager.MusicSource.isPlaying);

		countdown.StartCountdown();
		var hud = UI.GetView<HudView>(ViewId.Hud);
		Assert.True(hud.objectiveMeter.gameObject.activeSelf);
		Assert.Equal(Color.red, hud.objectiveMeter.fillRect.GetComponent<UnityEngine.UI.Image>().color);
		Engine.Run(1f);
		Assert.Equal(0.5f, hud.objectiveMeter.normalizedValue, 1);
		Assert.True(BasicCharacterMove.alive);

		Engine.Run(1.1f);
		Assert.False(BasicCharacterMove.alive);
		Engine.Run(3.1f);
		Assert.True(UI.GetView(ViewId.Death).IsOpen);
	}

	[Fact]
	public void PlayerTriggerFadesOutLoadsTheTargetLevelAndFadesIn()
	{
		SceneTransitionZone zone = null;
		BoxCollider2D player = null, rock = null;
		Load("ISS", () => {
			zone = Make<SceneTransitionZone>("Airlock");
			zone.targetLevel = "Lab";
			player = Make<BoxCollider2D>("Russian");
			player.tag = "Player";
			rock = Make<BoxCollider2D>("Rock");
		});
		var fade = UI.GetView<FadeView>(ViewId.Fade);

		zone.SendMessage("OnTriggerEnter2D", rock);
		Assert.False(fade.IsOpen);
		zone.SendMessage("OnTriggerEnter2D", player);
		Assert.True(fade.IsFading);
		Engine.Run(1.5f);
		zone.SendMessage("OnTriggerEnter2D", player);
		Assert.True(fade.background.canvasRenderer.GetAlpha() > 0.4f);
		Assert.Equal("ISS", Application.loadedLevelName);

		Engine.Run(1.6f);
		Assert.Equal("Lab", Application.loadedLevelName);
		Assert.True(fade.IsFading && fade.IsOpen);
		Engine.Run(2.1f);
		Assert.False(fade.IsOpen);
	}

	[Fact]
	public void LoadScreenLoadsItsLevelAfterTheDelay()
	{
		Load("Load", () => {
			var screen = Make<LoadScreen>("Load Screen");
			screen.level = "ISS";
			screen.delay = 1f;
		});

		Engine.Run(0.9f);
		Assert.Equal("Load", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("ISS", Application.loadedLevelName);
	}

	[Fact]
	public void MusicKeepsItsClipStopsAfterADelayAndTakesTheVolume()
	{
		PlayMusicTest test = null;
		Load("ISS", () => {
			test = Make<PlayMusicTest>("Music");
			test.clip = Clip("theme", 1f);
			test.volume = 50f;
		});
		var music = AudioManager.MusicSource;
		Assert.Same(test.clip, music.clip);
		Assert.Equal(0.5f, music.volume);

		music.loop = false;
		Engine.Run(0.6f);
		AudioManager.PlayMusic(test.clip);
		Engine.Run(0.6f);
		Assert.False(music.isPlaying);

		music.Play();
		music.loop = true;
		AudioManager.StopMusic(1f);
		Engine.Run(0.9f);
		Assert.True(music.isPlaying);
		Engine.Run(0.2f);
		Assert.False(music.isPlaying);
		AudioManager.PlayMusic(test.clip);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void SoundsPlayOnPooledSourcesThatReturnWhenTheClipEnds()
	{
		Transform target = null;
		var clip = Clip("beep", 0.5f);
		Load("ISS", () => {
			Make<PlayClipAtPointTest>("Nothing").parent = true;
			target = new GameObject("Russian").transform;
			var test = Make<PlayClipAtPointTest>("Beep");
			test.clip = clip;
			test.target = target;
			test.parent = true;
		});
		var source = AudioManager.SoundSource;
		Assert.Single(Object.FindObjectOfType<ObjectPool>().Used);
		Assert.Same(target, source.transform.parent);
		Assert.True(source.isPlaying);

		AudioManager.SfxVolume = 40f;
		Engine.Run(0.6f);
		Assert.False(source.gameObject.activeSelf);
		AudioManager.PlayAtPoint(new Vector3(1f, 2f, 0f), clip);
		Assert.True(source.gameObject.activeSelf);
		Assert.Equal(new Vector3(1f, 2f, 0f), source.transform.position);
		Assert.Equal(0.4f, source.volume);
	}

	[Fact]
	public void SpeechBubbleShowsTheTextAtTheTargetAndHidesAfterTheDuration()
	{
		Load("ISS", () => {
			MakeCamera();
			var test = Make<ShowSpeechBubbleTest>("Speech");
			test.text = "Hello";
			test.duration = 1f;
			test.target = new GameObject("Russian").transform;
			test.target.position = new Vector3(2.5f, 0f, 0f);
		});
		var speech = UI.GetView<SpeechView>(ViewId.Speech);
		var bubble = speech.speechArea.GetComponentInChildren<SpeechBubble>();

		Assert.Equal("Hello", bubble.label.text);
		Assert.Equal(new Vector3(150f, 0f, 0f), bubble.transform.localPosition);
		Engine.Run(1.1f);
		Assert.False(speech.IsOpen);
		Assert.False(bubble.gameObject.activeSelf);
	}

	[Fact]
	public void FadeOverlayFadesInFromRedAndOutToBlack()
	{
		Load("ISS", () => Make<OpenView>("Fade In").id = ViewId.Fade);
		var fade = UI.GetView<FadeView>(ViewId.Fade);
		Assert.True(fade.IsOpen && fade.IsFading);
		Assert.Equal(Color.red, fade.background.color);
		Engine.Run(2.1f);
		Assert.False(fade.IsOpen || fade.IsFading);

		fade.FadeTo();
		Assert.True(fade.IsFading);
		Engine.Run(3.1f);
		Assert.False(fade.IsFading);
		Assert.True(fade.IsOpen);
		Assert.Equal(1f, fade.background.canvasRenderer.GetAlpha());
		Assert.Equal(Color.black, fade.background.color);
	}

	[Fact]
	public void HudMeterShowsHidesAndTakesAValue()
	{
		var hud = UI.GetView<HudView>(ViewId.Hud);
		hud.Open();
		Assert.False(hud.objectiveMeter.gameObject.activeSelf);

		hud.ShowMeter();
		hud.UpdateMeterValue(0.25f);
		Assert.True(hud.objectiveMeter.gameObject.activeSelf);
		Assert.Equal(0.25f, hud.objectiveMeter.normalizedValue);
		hud.HideMeter();
		Assert.False(hud.objectiveMeter.gameObject.activeSelf);
	}
}
