using UnityEngine;

/// <summary>
/// Base for screens; only one view at a time is tracked as current so opening one can close the
/// previous.
/// </summary>
public class GameView : MonoBehaviour
{
	#region Fields

	static GameView currentView;

	public ViewId id;
	public int order;
	public GameObject root;

	#endregion

	#region Properties

	public bool IsOpen
	{
		// Open state is the root's active flag, not this component's.
		get { return root.activeSelf; }
	}

	#endregion

	#region Methods

	public virtual void Open(bool closeOthers = true)
	{
		// Reopening an open view does nothing, leaving currentView unchanged.
		if(!IsOpen)
		{	
			if(currentView && closeOthers)
			{
				currentView.Close();
			}

			root.SetActive(true);
			currentView = this;
		}
	}

	public virtual void Close()
	{
		if(IsOpen)
		{
			if(currentView == this)
			{
				currentView = null;
			}
			root.SetActive(false);
		}
	}

	#endregion
}
