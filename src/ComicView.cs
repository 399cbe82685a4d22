using UnityEngine;
using UnityEngine.UI;

public class ComicView : GameView
{
	#region Fields

	public Sprite[] panels = new Sprite[0];
	public Image activePanel;
	public Button nextButton;
	public string gameScene = string.Empty;

	int index;

	#endregion

	#region Methods

	/// <summary>
	/// Every open restarts at the first panel; an empty panels array throws here.
	/// </summary>
	public override void Open(bool closeOthers = true)
	{
		base.Open(closeOthers);
		index = 0;
		activePanel.sprite = panels[index];
	}

	#endregion

	#region UI

	void OnNextClicked()
	{
		index++;
		if(index < panels.Length)
		{	
			activePanel.sprite = panels[index];	
		}
		else
		{	
			// Past the last panel the game scene loads; Close runs after the load is requested.
			Application.LoadLevel(gameScene);
			Close();
		}
	}

	#endregion

	#region Cache

	void Awake()
	{
		nextButton.onClick.AddListener(OnNextClicked);
	}

	#endregion
}
