/*
 * Keeps the door active from Start until every target objective is completed, then deactivates it.
 */
using UnityEngine;

public class DoorListener : ObjectiveListener {

	public GameObject door;

	public override void CompleteObjectives ()
	{
		base.CompleteObjectives ();
		
		door.SetActive(false);
	}

	protected override void Start ()
	{
		base.Start();

		door.SetActive(true);
	}
}
