using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One pooled bubble; target is accepted but not used for placement.
/// </summary>
public class SpeechBubble : MonoBehaviour
{
	#region Fields

	public GameObject root;
	public Text label;

	#endregion

	#region Properties

	bool IsOpen
	{
		get { return root.activeSelf; }
	}

	#endregion

	#region Methods

	public void Show(string text, Transform target)
	{
		root.SetActive(true);
		label.text = text;
	}

	public void Hide()
	{
		root.SetActive(false);
		// Text is cleared so a reused pooled bubble shows nothing stale.
		label.text = string.Empty;
	}
	
	#endregion
}
