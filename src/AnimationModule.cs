/*
 * Wraps an Animator as an actor module so that other code reaches its parameters by name through
 * GetModule<AnimationModule>(). Each method forwards to the matching Animator getter or setter,
 * with Int mapped to Integer.
 */
using UnityEngine;

public class AnimationModule : ActorModule {

	public Animator controller;

    public virtual bool GetBool(string id) {
        return controller.GetBool(id);
    }

    public virtual int GetInt(string id) {
        return controller.GetInteger(id);
    }

    public virtual float GetFloat(string id) {
        return controller.GetFloat(id);
    }

    public virtual void SetBool(string id, bool value) {
        controller.SetBool(id, value);
    }

    public virtual void SetInt(string id, int value) {
        controller.SetInteger(id, value);
    }

    public virtual void SetFloat(string id, float value) {
        controller.SetFloat(id, value);
    }
}
