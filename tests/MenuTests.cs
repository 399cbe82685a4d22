using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void TitleLoadsTheSaveAndAnyKeyOpensTheMainMenu()
	{
		StartGame();

		Assert.True(UI.GetView(ViewId.Title).IsOpen);
		Assert.True(File.Exists(Path.Combine(dataPath, "Saves", "save.txt")));
		Engine.Step();
		Assert.True(UI.GetView(ViewId.Title).IsOpen);

		Engine.SetAnyKey(true);
		Engine.Step();
		Assert.False(UI.GetView(ViewId.Title).IsOpen);
		Assert.True(UI.GetView(ViewId.Main).IsOpen);
	}

	[Fact]
	public void MainMenuButtonsOpenComicOptionsAndCredits()
	{
		StartGame();
		var main = UI.GetView<MainView>(ViewId.Main);

		main.Open();
		main.playButton.onClick.Invoke();
		Assert.True(UI.GetView(ViewId.Comic).IsOpen);
		Assert.False(main.IsOpen);

		main.Open();
		main.optionsButton.onClick.Invoke();
		Assert.True(UI.GetView(ViewId.Options).IsOpen);

		main.Open();
		main.creditsButton.onClick.Invoke();
		Assert.True(UI.GetView(ViewId.Credits).IsOpen);
	}

	[Fact]
	public void OptionsShowSavedValuesApplyThemAtOnceAndSaveOnOk()
	{
		Session.SetFloat(SessionUtility.FLOAT_MUSIC_VOLUME, 40f);
		Session.SetBool(SessionUtility.BOOL_SOVIET_MODE, true);
		Session.SaveSession();
		Session.ClearSession();
		StartGame();
		var options = UI.GetView<OptionsView>(ViewId.Options);

		options.Open();
		Assert.Equal(40f, options.musicSlider.value);
		Assert.Equal("40", options.musicValueLabel.text);
		Assert.Equal(100f, options.sfxSlider.value);
		Assert.True(options.sovietToggle.isOn);

		options.sfxSlider.value = 5f;
		options.musicSlider.value = 50f;
		options.sovietToggle.isOn = false;
		Assert.Equal("05", options.sfxValueLabel.text);
		Assert.Equal(5f, AudioManager.SfxVolume);
		Assert.Equal(0.5f, AudioManager.MusicSource.volume);
		Assert.False(Session.GetBool(SessionUtility.BOOL_SOVIET_MODE, true));

		options.okButton.onClick.Invoke();
		Assert.True(UI.GetView(ViewId.Main).IsOpen);
		var saved = File.ReadAllText(SessionUtility.SaveFile);
		Assert.Contains("float-sfx-volume=\"5\"", saved);
		Assert.Contains("soviet-mode=\"False\"", saved);

		// An unreadable value opens as 100.
		File.WriteAllText(SessionUtility.SaveFile, saved.Replace("float-sfx-volume=\"5\"", "float-sfx-volume=\"loud\""));
		Session.LoadSession();
		options.Open();
		Assert.Equal(100f, options.sfxSlider.value);
	}

	[Fact]
	public void CreditsBackOpensMainViewInMainLevelElseLoadsMain()
	{
		StartGame();
		var credits = UI.GetView<CreditsView>(ViewId.Credits);

		credits.Open();
		credits.backButton.onClick.Invoke();
		Assert.True(UI.GetView(ViewId.Main).IsOpen);

		Load("Ending", () => {});
		credits.Open();
		credits.backButton.onClick.Invoke();
		Engine.Step();
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void ComicShowsPanelsInTurnThenLoadsTheGameScene()
	{
		StartGame();
		var comic = UI.GetView<ComicView>(ViewId.Comic);

		comic.Open();
		Assert.Same(comic.panels[0], comic.activePanel.sprite);
		for (var i = 1; i < comic.panels.Length; i++)
		{
			comic.nextButton.onClick.Invoke();
			Assert.Same(comic.panels[i], comic.activePanel.sprite);
		}
		Assert.Equal("Main", Application.loadedLevelName);

		comic.nextButton.onClick.Invoke();
		Assert.False(comic.IsOpen);
		Engine.Step();
		Assert.Equal("Load", Application.loadedLevelName);
	}

	CameraCorrect LoadShip(bool sovietMode)
	{
		Session.SetBool(SessionUtility.BOOL_SOVIET_MODE, sovietMode);
		CameraCorrect correct = null;
		Load("ISS", () => {
			var body = new GameObject("Russian").transform;
			var camera = MakeCamera();
			camera.transform.SetParent(body);
			correct = camera.gameObject.AddComponent<CameraCorrect>();
			Make<SetSovietMode>("Soviet Mode").cameraCorrect = correct;
		});
		correct.transform.parent.RotateAround(Vector3.zero, Vector3.forward, 90f);
		Engine.Step();
		return correct;
	}

	[Fact]
	public void SovietModeTurnsTheUprightCameraOff()
	{
		var correct = LoadShip(true);
		Assert.False(correct.enabled);
		Assert.True(Vector3.Distance(correct.transform.up, Vector3.up) > 1f);

		correct = LoadShip(false);
		Assert.True(correct.enabled);
		Assert.True(Vector3.Distance(correct.transform.up, Vector3.up) < 1e-4f);
	}

	[Fact]
	public void UIKeepsOneSortedViewPerIdAndOpeningOneClosesTheCurrent()
	{
		var fade = UI.GetView(ViewId.Fade);
		var title = UI.GetView(ViewId.Title);
		Assert.Same(title, UI.GetView(ViewId.Title));
		Assert.Equal(0, title.transform.GetSiblingIndex());
		Assert.Equal(1, fade.transform.GetSiblingIndex());

		UI.OpenView(ViewId.Title);
		UI.OpenView(ViewId.Credits);
		Assert.False(title.IsOpen);
		Assert.True(UI.GetView(ViewId.Credits).IsOpen);

		var log = new StringWriter();
		var error = Console.Error;
		Console.SetError(log);
		try { Assert.Null(UI.GetView(ViewId.None)); }
		finally { Console.SetError(error); }
		Assert.Contains("No prefab for a view with the id [None]", log.ToString());
	}

	[Fact]
	public void PoolHandsOutARecycledObjectAgainAndRecyclesAfterADelay()
	{
		var prefab = Engine.Prefab(() => new GameObject("Spark").AddComponent<SpriteRenderer>().gameObject);

		var first = PoolManager.Request<SpriteRenderer>(prefab, null);
		PoolManager.Recycle(first.gameObject);
		Assert.False(first.gameObject.activeSelf);
		Assert.Same(first, PoolManager.Request<SpriteRenderer>(prefab, null));
		Assert.NotSame(first, PoolManager.Request<SpriteRenderer>(prefab, null));

		PoolManager.Recycle(first.gameObject, 1f);
		Engine.Run(0.9f);
		Assert.True(first.gameObject.activeSelf);
		Engine.Run(0.2f);
		Assert.False(first.gameObject.activeSelf);
	}

	[Fact]
	public void SessionSavesTypedValuesToXmlAndUnreadableOnesGiveTheDefault()
	{
		Session.SetBool("flag", true);
		Session.SetInt("count", 7);
		Session.SetFloat("volume", 42.5f);
		Session.SetString("name", "ivan");
		Session.SetSessionInfo("level", "ISS");
		Session.SaveSession();

		Session.LoadSession();
		Assert.True(Session.GetBool("flag"));
		Assert.Equal(7, Session.GetInt("count", 0));
		Assert.Equal(42.5f, Session.GetFloat("volume"));
		Assert.Equal("ivan", Session.GetString("name"));
		Assert.Equal("ISS", Session.GetSessionInfo("level"));

		File.WriteAllText(SessionUtility.SaveFile, File.ReadAllText(SessionUtility.SaveFile).Replace("\"7\"", "\"seven\""));
		Session.LoadSession();
		Assert.Equal(3, Session.GetInt("count", 3));
	}
}
