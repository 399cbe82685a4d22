/*
 * On Start, turns off physics collisions between this link and the russian's collider.
 */
using UnityEngine;

public class Link : MonoBehaviour {

	public Transform russian;

	void Start () 
	{
		Physics2D.IgnoreCollision(russian.collider2D, collider2D);
	}
}
