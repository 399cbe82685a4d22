/*
 * Counts oxygen down on the HUD meter once StartCountdown is called and kills both players if it
 * runs out. Start plays the breathing clip as music and sets the suffocated state and layer
 * weights on both animators.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class OxygenCountdown : MonoBehaviour {

	private HudView hud;

	public float oxygenAmount = 600f;
	public Color meterColor = Color.white;

	public Animator russian, american;
	
	public AudioClip breathing;

	private bool countingDown;

	public void StartCountdown() {
		hud = UI.GetView<HudView>(ViewId.Hud);
		hud.Open();
		hud.ShowMeter(meterColor);

		countingDown = true;

		StartCoroutine(CountdownCoroutine());
	}

	private IEnumerator CountdownCoroutine() {
		// t falls from oxygenAmount to 0 in seconds; with 600, the meter shows 0.5 after 300
		// seconds.
		var t = oxygenAmount;

		Debug.Log("do i start?");

		while (t > 0f && countingDown) {
			hud.UpdateMeterValue(t / oxygenAmount);

			t -= Time.deltaTime;
			Debug.Log(t);

			yield return null;
		}

		if (countingDown) {
			countingDown = false;

			// Both deaths go through PlayerActor.Die, which runs its death coroutine instead of
			// destroying the object.
			russian.GetComponent<PlayerActor>().Die(string.Empty);
			american.GetComponent<PlayerActor>().Die(string.Empty);
		}
	}
	
	private void Start () {
		russian.SetLayerWeight(2,1f);
		american.SetLayerWeight(1,1f);
		russian.SetBool("suffocated", true);
		american.SetBool("suffocated", true);

		AudioManager.PlayMusic(breathing);
	}
}
