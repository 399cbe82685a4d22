using UnityEngine;

public class PlayMusicTest : MonoBehaviour
{
	public AudioClip clip;
	/// <summary>
	/// Volume is on a 0 to 100 scale, the same range the options sliders use.
	/// </summary>
	public float volume = 100f;

	void Start()
	{
		AudioManager.PlayMusic(clip);
		AudioManager.MusicVolume = Mathf.Clamp(volume, 0f, 100f);
	}
}
