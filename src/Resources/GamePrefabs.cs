using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "_UI" and "_ObjectiveManager" resources, built in code in their plainest working form; the
/// host builds them as prefabs and registers them under those names.
/// </summary>
public static class GamePrefabs
{
	#region Resources

	/// <summary>
	/// A canvas holding one view prefab per ViewId, each with an inactive root of just the controls
	/// its class uses; a view's order is its id, so the HUD, speech and fade draw above the menus.
	/// </summary>
	public static GameObject BuildUI()
	{
		var canvas = new GameObject("_UI").AddComponent<RectTransform>();
		canvas.sizeDelta = new Vector2(800f, 600f);
		canvas.gameObject.AddComponent<Canvas>();
		var ui = canvas.gameObject.AddComponent<UI>();

		ui.menuPrefabs.Add(View<TitleView>(ViewId.Title));

		var main = View<MainView>(ViewId.Main);
		main.playButton = Control<Button>(main.root, "Play");
		main.optionsButton = Control<Button>(main.root, "Options");
		main.creditsButton = Control<Button>(main.root, "Credits");
		ui.menuPrefabs.Add(main);

		var options = View<OptionsView>(ViewId.Options);
		options.musicSlider = VolumeSlider(options.root, "Music");
		options.musicValueLabel = Control<Text>(options.root, "Music Value");
		options.sfxSlider = VolumeSlider(options.root, "Sfx");
		options.sfxValueLabel = Control<Text>(options.root, "Sfx Value");
		options.sovietToggle = Control<Toggle>(options.root, "Soviet");
		options.okButton = Control<Button>(options.root, "OK");
		ui.menuPrefabs.Add(options);

		var credits = View<CreditsView>(ViewId.Credits);
		credits.backButton = Control<Button>(credits.root, "Back");
		ui.menuPrefabs.Add(credits);

		var gameOver = View<GameOverView>(ViewId.Death);
		gameOver.continueButton = Control<Button>(gameOver.root, "Continue");
		gameOver.quitButton = Control<Button>(gameOver.root, "Quit");
		ui.menuPrefabs.Add(gameOver);

		var comic = View<ComicView>(ViewId.Comic);
		comic.panels = new Sprite[] { BlankSprite(), BlankSprite(), BlankSprite() };
		comic.activePanel = Control<Image>(comic.root, "Panel");
		comic.nextButton = Control<Button>(comic.root, "Next");
		comic.gameScene = "Load";
		ui.menuPrefabs.Add(comic);

		var hud = View<HudView>(ViewId.Hud);
		hud.objectiveMeter = Control<Slider>(hud.root, "Oxygen");
		hud.objectiveMeter.fillRect = Child(hud.objectiveMeter.transform, "Fill");
		hud.objectiveMeter.fillRect.gameObject.AddComponent<Image>();
		ui.menuPrefabs.Add(hud);

		var speech = View<SpeechView>(ViewId.Speech);
		speech.speechArea = Child(speech.root.transform, "Speech Area");
		speech.speechBubblePrefab = new GameObject("Speech Bubble").AddComponent<RectTransform>().gameObject.AddComponent<SpeechBubble>();
		speech.speechBubblePrefab.root = Child(speech.speechBubblePrefab.transform, "Root").gameObject;
		speech.speechBubblePrefab.label = Control<Text>(speech.speechBubblePrefab.root, "Label");
		speech.speechBubblePrefab.root.SetActive(false);
		ui.menuPrefabs.Add(speech);

		var fade = View<FadeView>(ViewId.Fade);
		fade.background = Control<Image>(fade.root, "Background");
		ui.menuPrefabs.Add(fade);

		return ui.gameObject;
	}

	/// <summary>
	/// A manager with no objectives; a level with objectives holds its own.
	/// </summary>
	public static GameObject BuildObjectiveManager()
	{
		return new GameObject("_ObjectiveManager").AddComponent<ObjectiveManager>().gameObject;
	}

	#endregion

	#region Parts

	static T View<T>(ViewId id) where T : GameView
	{
		var view = new GameObject(id + " View").AddComponent<RectTransform>().gameObject.AddComponent<T>();
		view.id = id;
		view.order = (int)id;
		view.root = Child(view.transform, "Root").gameObject;
		view.root.SetActive(false);
		return view;
	}

	static RectTransform Child(Transform parent, string name)
	{
		var child = new GameObject(name).AddComponent<RectTransform>();
		child.SetParent(parent);
		return child;
	}

	static T Control<T>(GameObject root, string name) where T : Component
	{
		return Child(root.transform, name).gameObject.AddComponent<T>();
	}

	static Slider VolumeSlider(GameObject root, string name)
	{
		var slider = Control<Slider>(root, name);
		slider.maxValue = 100f;
		return slider;
	}

	/// <summary>
	/// Placeholder art: a blank one-pixel sprite.
	/// </summary>
	static Sprite BlankSprite()
	{
		return Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), Vector2.zero);
	}

	#endregion
}
