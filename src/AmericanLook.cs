/*
 * Each frame turns this object about Z so that its up axis faces russian; subtracting 90 shifts
 * the Atan2 angle from the x axis to the y axis.
 */
using UnityEngine;

public class AmericanLook : MonoBehaviour {

	public Transform russian;

	void Update ()
	{
		Vector3 difference = russian.position - transform.position;
		float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - 90;
		transform.rotation = Quaternion.AngleAxis(rotationZ, Vector3.forward);
	}
}
