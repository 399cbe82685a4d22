using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpeechView : GameView
{
	#region Fields

	public SpeechBubble speechBubblePrefab;
	public RectTransform speechArea;

	List<SpeechBubble> currentBubbles = new List<SpeechBubble>();

	#endregion

	#region Methods

	/// <summary>
	/// Places a bubble over target's screen spot, or world origin without one, and hides it after
	/// duration seconds.
	/// </summary>
	public void Show(string text, Transform target, float duration = 2f)
	{
		if(!IsOpen)
		{
			Open(true);
		}

		var canvasRect = UI.CanvasRoot.GetComponent<RectTransform>();
		var viewPoint = Camera.main.WorldToViewportPoint(target ? target.position : Vector3.zero);
		// Shifts viewport 0..1 to centred canvas units: x 0.75 on an 800-wide canvas gives 200.
		viewPoint = new Vector3((viewPoint.x - 0.5f) * canvasRect.sizeDelta.x, (viewPoint.y - 0.5f) * canvasRect.sizeDelta.y, 0f);
		var bubble = PoolManager.Request<SpeechBubble>(speechBubblePrefab.gameObject, speechArea, viewPoint, Quaternion.identity, Vector3.one);
		bubble.transform.SetParent(speechArea);
		bubble.Show(text, null);
		currentBubbles.Add(bubble);
		StartCoroutine(HideCoroutine(bubble, duration));
	}

	public void Hide(SpeechBubble bubble = null)
	{
		if(bubble)
		{
			bubble.Hide();
			PoolManager.Recycle(bubble.gameObject, 0f);
			currentBubbles.Remove(bubble);
		}
		else
		{
			// Iterates backwards so RemoveAt does not shift entries still to visit.
			for(var i = currentBubbles.Count -1; i >= 0; i--)
			{
				currentBubbles[i].Hide();
				PoolManager.Recycle(currentBubbles[i].gameObject, 0f);
				currentBubbles.RemoveAt(i);
			}
		}
		// Closes the whole view even when other bubbles are still shown.
		Close();
	}
	
	#endregion

	#region Coroutines
	
	IEnumerator HideCoroutine(SpeechBubble bubble, float duration)
	{
		yield return new WaitForSeconds(duration);
		Hide(bubble);
	}

	#endregion
}
