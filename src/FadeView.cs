using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen colour overlay; open and close bypass the base, so fading never changes currentView.
/// </summary>
public class FadeView : GameView
{
	public Image background;
	private bool isFading;

	public bool IsFading
	{
		get { return isFading; }
	}

	public override void Open(bool closeOthers = false)
	{
		root.SetActive(true);
	}

	public override void Close()
	{
		// Stops any running fade so a late fade-from cannot reopen or close the overlay.
		StopAllCoroutines ();
		root.SetActive (false); 
	}

	public void FadeTo()
	{
		FadeTo (Color.black);
	}

	/// <summary>
	/// Duration is in seconds: at 3 s and 60 fps t rises by about 0.0056 per frame.
	/// </summary>
	public void FadeTo(Color color, float duration = 3f)
	{
		StartCoroutine (FadeToCoroutine (color, duration));
	}

	public void FadeFrom()
	{
		FadeFrom (Color.black);
	}

	public void FadeFrom(Color color, float duration = 2f)
	{
		StartCoroutine (FadeFromCoroutine(color, duration));
	}

	/// <summary>
	/// Starting another fade while one runs leaves both coroutines setting alpha each frame.
	/// </summary>
	IEnumerator FadeToCoroutine(Color color, float duration)
	{
		Open ();

		float t = 0f;
		isFading = true;
		background.color = color;
		background.canvasRenderer.SetAlpha (0f);
		
		while(t < 1f)
		{
			background.canvasRenderer.SetAlpha (t);
			t += Time.deltaTime / duration;
			yield return null;
		}
		isFading = false;
		// The loop can exit below 1, so alpha is forced to fully opaque.
		background.canvasRenderer.SetAlpha (1f);
	}

	IEnumerator FadeFromCoroutine(Color color, float duration)
	{
		Open ();

		float t = 1f;
		isFading = true;
		background.color = color;
		background.canvasRenderer.SetAlpha (1f);
		
		while(t > 0f)
		{
			background.canvasRenderer.SetAlpha (t);
			t -= Time.deltaTime / duration;
			yield return null;
		}
		isFading = false;
		background.canvasRenderer.SetAlpha (0f);
		// Only the fade-from closes the overlay; after a fade-to the screen stays covered.
		Close ();
	}

}
