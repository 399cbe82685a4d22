/*
 * Keeps one audio manager alive across scenes. It lazily creates a looping music source under
 * itself and plays sound effects on pooled sources. Volumes are stored on a 0 to 100 scale and
 * divided by 100 when applied to an AudioSource. Each sound effect requests a source from
 * PoolManager, using SoundSource as the template, plays the clip once and starts a coroutine on
 * the manager that recycles the source after playback ends.
 */
using System.Collections;
using UnityEngine;

	public class AudioManager : MonoBehaviour {
		
		private static AudioManager instance;

		public AudioSource soundSourcePrefab;

		private AudioSource musicSource, createdSoundSource;

		/// <summary>
		/// Percent values: 100 gives an AudioSource volume of 1.
		/// </summary>
		private float musicVolume = 100f, sfxVolume = 100f;

		public static AudioManager Instance {
			get {
				// Looks for a manager in the scene first and creates an empty one only if none
				// exists; either way the object is kept across scene loads.
				if (!instance) {
					instance = FindObjectOfType<AudioManager>();
					if (!instance) {
						instance = new GameObject("_AudioManager").AddComponent<AudioManager>();
					}

					DontDestroyOnLoad(Instance.gameObject);
				}

				return instance;
			}
		}

		public static AudioSource MusicSource {
			get {
				if (!Instance.musicSource) {
					GameObject sourceObj = new GameObject("Music Source");
					sourceObj.transform.SetParent(Instance.transform);
					sourceObj.transform.localPosition = Vector3.zero;

					Instance.musicSource = sourceObj.AddComponent<AudioSource>();
					Instance.musicSource.loop = true;
					Instance.musicSource.playOnAwake = false;
				}

				return Instance.musicSource;
			}
		}

		public static AudioSource SoundSource {
			get {
				// With no prefab, a bare source is made once and recycled straight into the pool;
				// its object then serves as the template that PoolManager.Request is given.
				if (!Instance.soundSourcePrefab && Instance.createdSoundSource == null) {
					Instance.createdSoundSource = new GameObject("Sound Source").AddComponent<AudioSource>();
					Instance.createdSoundSource.playOnAwake = false;
					PoolManager.Recycle(Instance.createdSoundSource.gameObject);
				} else if (Instance.createdSoundSource == null) {
					// With a prefab assigned, the prefab itself becomes the template.
					Instance.createdSoundSource = Instance.soundSourcePrefab;
				}

				return Instance.createdSoundSource;
			}
		}

		public static float MusicVolume {
			get {return Instance.musicVolume;}
			set {
				Instance.musicVolume = value;
				// Takes effect on the music source at once, whereas SfxVolume only affects sounds
				// started afterwards.
				MusicSource.volume = value / 100f;
			}
		}

		public static float SfxVolume {
			get {return Instance.sfxVolume;}
			set {Instance.sfxVolume = value;}
		}

		public static void PlayMusic (AudioClip clip) {
			// The volume is reapplied on every call, so the music always matches MusicVolume.
			MusicSource.volume = MusicVolume / 100f;

			// Requesting the clip already playing does not restart it.
			if (MusicSource.clip != clip || !MusicSource.isPlaying) {
				MusicSource.clip = clip;
				MusicSource.Play();
			}
		}

		public static void StopMusic (float delay = 0f) {
			// A delayed stop runs as a coroutine on the manager; a later PlayMusic call does not
			// cancel it.
			if (delay > 0f) {
				Instance.StartCoroutine(Instance.StopMusicCoroutine(delay));
			} else {
				MusicSource.Stop();
			}
		}

		public static void PlayAtPoint (Transform position, AudioClip clip, bool parentSound = false) {
			// With parentSound, the Transform itself is handed to PoolManager.Request; otherwise
			// only its current position is passed.
			if (parentSound) {
				var target = PoolManager.Request<AudioSource>(SoundSource.gameObject, position);
				target.volume = SfxVolume / 100f;
				target.clip = clip;
				target.loop = false;
				target.Play();

				Instance.StartCoroutine(Instance.RecycleCoroutine(target));
			} else {
				PlayAtPoint(position.position, clip);
			}
		}

		public static void PlayAtPoint (Vector3 position, AudioClip clip) {
			AudioSource target = PoolManager.Request<AudioSource>(SoundSource.gameObject,
				position, Quaternion.identity, Vector3.one);
			target.volume = SfxVolume / 100f;
			target.clip = clip;
			target.loop = false;
			target.Play();

			Instance.StartCoroutine(Instance.RecycleCoroutine(target));
		}

		private IEnumerator StopMusicCoroutine (float delay) {
			yield return new WaitForSeconds(delay);

			MusicSource.Stop();
		}

		private IEnumerator RecycleCoroutine(AudioSource target) {
			// Checks once per frame until the clip finishes, then returns the object to the pool.
			while (target.isPlaying) {
				yield return null;
			}

			PoolManager.Recycle(target.gameObject);
		}
	}
