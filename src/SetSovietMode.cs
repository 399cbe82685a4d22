using UnityEngine;

public class SetSovietMode : MonoBehaviour
{
	public CameraCorrect cameraCorrect;

	void Start()
	{
		// Reads the saved flag and turns camera correction off when it is set, on otherwise.
		if(Session.GetBool(SessionUtility.BOOL_SOVIET_MODE))
		{
			cameraCorrect.enabled = false;
		}
		else
		{
			cameraCorrect.enabled = true;
		}
	}
}
