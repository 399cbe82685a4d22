/*
 * Each frame draws a two-point line from this object to top, placing the far end at z 1.
 */
using UnityEngine;

public class LineRendererCompensation : MonoBehaviour {

	public LineRenderer lineRenderer;
	public Transform top;

	void Update ()
	{
		lineRenderer.SetPosition(0, transform.position);
		lineRenderer.SetPosition(1, new Vector3(top.position.x, top.position.y, 1f));
	}
}
