using UnityEngine;
using UnityEngine.UI;

public class CreditsView : GameView
{
	#region Fields

	public Button backButton;

	#endregion

	#region UI
	
	void OnBackClicked()
	{
		// In the Main scene the main view is just reopened instead of reloading the level.
		if(Application.loadedLevelName == "Main")
		{
			UI.OpenView(ViewId.Main);
		}
		else
		{
			Application.LoadLevel("Main");
		}
	}

	#endregion

	#region Cache

	void Awake()
	{
		backButton.onClick.AddListener(OnBackClicked);
	}

	#endregion	
}
