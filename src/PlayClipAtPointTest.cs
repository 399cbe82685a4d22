using UnityEngine;

/// <summary>
/// Plays clip at target, optionally parented to it, or at the fixed position when no target is set.
/// </summary>
public class PlayClipAtPointTest : MonoBehaviour
{
	public AudioClip clip;
	public Transform target;
	public Vector3 position;
	public bool parent;

	void Start()
	{
		if(!clip)
		{
			return;
		}

		if(target)
		{
			AudioManager.PlayAtPoint(target, clip, parent);
		}
		else
		{
			AudioManager.PlayAtPoint(position, clip);
		}
	}
}
