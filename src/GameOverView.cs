using UnityEngine;
using UnityEngine.UI;

public class GameOverView : GameView
{
	#region Fields

	public Button continueButton;
	public Button quitButton;

	#endregion

	#region UI

	void OnContinueClicked()
	{
		Close();
		ObjectiveManager.ResetObjectives();
		// The ISS scene restarts through the Load scene; any other scene reloads itself.
		Application.LoadLevel(Application.loadedLevelName == "ISS" ? "Load" : Application.loadedLevelName);
	}

	void OnQuitClicked()
	{
		Close();
		ObjectiveManager.ResetObjectives();
		Application.LoadLevel("Main");		
	}

	#endregion

	#region Cache

	void Awake()
	{
		continueButton.onClick.AddListener(OnContinueClicked);
		quitButton.onClick.AddListener(OnQuitClicked);
	}

	#endregion
}
