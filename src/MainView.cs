using UnityEngine;
using UnityEngine.UI;

public class MainView : GameView
{
	#region Fields

	public Button playButton;
	public Button optionsButton;
	public Button creditsButton;

	#endregion

	#region UI

	void OnPlayClicked()
	{
		UI.OpenView(ViewId.Comic);
	}

	void OnOptionsClicked()
	{
		UI.OpenView(ViewId.Options);
	}

	void OnCreditsClicked()
	{
		UI.OpenView(ViewId.Credits);
	}

	#endregion

	#region Cache

	void Awake()
	{
		playButton.onClick.AddListener(OnPlayClicked);
		optionsButton.onClick.AddListener(OnOptionsClicked);
		creditsButton.onClick.AddListener(OnCreditsClicked);
	}

	#endregion
}
