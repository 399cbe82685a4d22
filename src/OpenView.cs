using UnityEngine;

public class OpenView : MonoBehaviour
{
	public ViewId id;

	void Start()
	{
		if(id != ViewId.None)
		{
			UI.OpenView(id);
		}

		// The Fade view also gets a two-second fade in from red.
		if(id == ViewId.Fade)
		{
			UI.GetView<FadeView>(ViewId.Fade).FadeFrom(Color.red, 2f);
		}
	}
}
