using System.Collections;
using UnityEngine;

public class LoadScreen : MonoBehaviour
{
	#region Fields

	public float delay = 0.5f;
	public string level = string.Empty;

	#endregion

	#region Cache

	/// <summary>
	/// Start as a coroutine: waits delay seconds, then loads level.
	/// </summary>
	IEnumerator Start()
	{
		yield return new WaitForSeconds(delay);
		Application.LoadLevel(level);
	}

	#endregion
}
