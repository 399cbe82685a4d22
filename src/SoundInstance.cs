/*
 * Holds a reference to an AudioSource and has no behaviour.
 */
using UnityEngine;

public class SoundInstance : MonoBehaviour {

	public AudioSource source;
}
