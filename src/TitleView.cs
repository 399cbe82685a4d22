using System.Collections;
using UnityEngine;

/// <summary>
/// Waits for any key to go to the main menu; loads the save on the first open only.
/// </summary>
public class TitleView : GameView
{
	#region Fields

	bool initialized;

	#endregion

	#region Methods
	
	public override void Open(bool closeOthers = true)
	{
		base.Open(closeOthers);

		StartCoroutine(ListenForKey());

		// Guards against reloading the save on reopen, which would drop unsaved Session changes.
		if(!initialized)
		{
			initialized = true;
			Session.LoadSession();
		}
	}

	public override void Close()
	{
		// Stops the key listener so a closed title cannot open the main view later.
		StopAllCoroutines();
		base.Close();
	}
	
	#endregion

	#region Coroutines

	IEnumerator ListenForKey()
	{
		while(!Input.anyKey)
		{
			yield return null;
		}
		UI.OpenView(ViewId.Main);
	}

	#endregion
}
