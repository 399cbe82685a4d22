using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Heads-up display with an objective meter; it never closes other views or becomes current.
/// </summary>
public class HudView : GameView
{
	#region Fields

	public Slider objectiveMeter;

	#endregion

	#region Methods

	public override void Open(bool closeOthers = false)
	{
		root.SetActive(true);
		// Each open starts with the meter hidden until ShowMeter is called.
		HideMeter();
	}

	public override void Close()
	{
		root.SetActive(false);
	}

	public void ShowMeter()
	{
		ShowMeter(Color.white);
	}

	public void ShowMeter(Color barColor)
	{
		// Tints the first Image under the fill rect, which must have one.
		objectiveMeter.fillRect.GetComponentInChildren<Image>().color = barColor;
		objectiveMeter.gameObject.SetActive(true);
	}

	public void HideMeter()
	{
		objectiveMeter.gameObject.SetActive(false);
	}

	public void UpdateMeterValue(float value)
	{
		// value is 0 to 1, mapped onto the slider's own range.
		objectiveMeter.normalizedValue = value;
	}
	
	#endregion
}
