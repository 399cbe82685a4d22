/*
 * Reuses copies of one prefab GameObject instead of instantiating a new one for each request.
 * Request takes the first object from the free list, or clones poolObject when the list is empty.
 * It records the object as used and places it under the given parent, or under a lazily created
 * Used child when no parent is given. Recycle deactivates an object, moves it to the free list and
 * parents it under a Free child. It does this either immediately or after a delay through a
 * coroutine.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour {

    //--Properties--
    public GameObject poolObject;

    private Transform usedTransform;
    private Transform freeTransform;

    // Accessors
    public List<GameObject> Used
    {
        get { return used; }
    }

    public List<GameObject> Free
    {
        get { return free; }
    }

    public Transform UsedTransform
    {
        get {
            // Unity's overloaded bool check also treats a destroyed holder as missing, so a new
            // holder is created.
            if (!usedTransform)
            {
                usedTransform = new GameObject("Used").transform;
                usedTransform.SetTransformParent(transform);
            }
            return usedTransform;
        }
    }

    public Transform FreeTransform
    {
        get
        {
            if (!freeTransform)
            {
                freeTransform = new GameObject("Free").transform;
                freeTransform.SetTransformParent(transform);
            }
            return freeTransform;
        }
    }

    private List<GameObject> used = new List<GameObject>();
    private List<GameObject> free = new List<GameObject>();

    //--Methods--
    public GameObject Request(Transform parent, Vector3 localPosition, Quaternion localRotation, Vector3 localScale)
    {
        GameObject request = null;

        // Obtain the object, or make a new one.
        if(Free.Count > 0)
        {
            request = Free[0];
            request.SetActive(true);
            Free.RemoveAt(0);
        } else
        {
            request = Instantiate(poolObject) as GameObject;
        }

        // Add to used list.
        Used.Add(request);

        // Set parent.
        request.transform.SetTransformParent(parent ? parent : UsedTransform);

        // Set local position, rotation, and scale.
        request.transform.localPosition = localPosition;
        request.transform.localRotation = localRotation;
        request.transform.localScale = localScale;

        // Return the object.
        return request;
    }

    public void Recycle(GameObject target, float delay = 0)
    {
        // A delay of zero or less recycles within this call; a positive delay waits in scaled game
        // time and is dropped if this pool's GameObject is deactivated or destroyed first.
        if(delay > 0)
        {
            StartCoroutine(RecycleCoroutine(target, delay));
        } else
        {
            RecycleImmediately(target);
        }
    }

    private void RecycleImmediately(GameObject target)
    {
        target.SetActive(false);
        // Objects not taken from this pool are still added to Free, and Free is not checked for
        // duplicates.
        if (Used.Contains(target))
        {
            Used.Remove(target);
        }
        Free.Add(target);
        target.transform.SetTransformParent(FreeTransform);
    }

    private IEnumerator RecycleCoroutine(GameObject target, float delay)
    {
        yield return new WaitForSeconds(delay);

        RecycleImmediately(target);
    }
}
