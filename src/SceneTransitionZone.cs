using System.Collections;
using UnityEngine;

/// <summary>
/// Fades to black and loads targetLevel the first time the Player enters this trigger.
/// </summary>
public class SceneTransitionZone : MonoBehaviour
{
	#region Fields

	public string targetLevel = string.Empty;

	/// <summary>
	/// Keeps a second overlap or another entry from starting a second fade and load.
	/// </summary>
	bool triggered = false;

	#endregion

	#region Coroutines

	/// <summary>
	/// Waits for the fade-out to finish so the new level appears behind a fully dark screen, then
	/// fades it back in.
	/// </summary>
	IEnumerator FadeDelay()
	{
		while(UI.GetView<FadeView>(ViewId.Fade).IsFading)
		{
			yield return null;
		}
		Application.LoadLevel(targetLevel);
		UI.GetView<FadeView>(ViewId.Fade).FadeFrom();
	}

	#endregion

	#region Collisions

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Player" && !triggered)
		{
			triggered = true;
			UI.GetView<FadeView>(ViewId.Fade).FadeTo();
			StartCoroutine(FadeDelay());
		}
	}

	#endregion
}
