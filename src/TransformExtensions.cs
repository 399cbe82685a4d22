using UnityEngine;

public static class TransformExtensions
{
	public static void SetTransformParent(this Transform child, Transform parent, bool resize = true)
	{
		// RectTransform derives from Transform, so UI objects take the resize-aware path.
		if(child is RectTransform)
		{
			SetRectTransformParent(child.GetComponent<RectTransform>(), parent, resize);
			return;
		}

		SetBaseTransformParent(child, parent);
	}

	/// <summary>
	/// Snaps the child onto the parent with identity position, rotation and unit scale.
	/// </summary>
	static void SetBaseTransformParent(Transform child, Transform parent)
	{
		child.SetParent(parent);
		child.localPosition = Vector3.zero;
		child.localRotation = Quaternion.identity;
		child.localScale = Vector3.one;
	}

	static void SetRectTransformParent(RectTransform child, Transform parent, bool resize)
	{
		SetBaseTransformParent(child, parent);
		if(resize)
		{
			// Zero sizeDelta makes the rect exactly its anchor area, so it fills the parent under
			// stretch anchors.
			child.sizeDelta = Vector2.zero;
		}
	}
}
