using UnityEngine;

public class ShowSpeechBubbleTest : MonoBehaviour
{
	public Transform target;
	public string text = string.Empty;
	public float duration = 2f;

	/// <summary>
	/// Shows text over target for duration seconds when the scene starts.
	/// </summary>
	void Start()
	{
		UI.GetView<SpeechView>(ViewId.Speech).Show(text, target, duration);
	}
}
