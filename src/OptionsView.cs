using UnityEngine;
using UnityEngine.UI;

public class OptionsView : GameView
{
	#region Fields

	public Button okButton;

	public Slider musicSlider;
	public Slider sfxSlider;
	public Toggle sovietToggle;

	public Text musicValueLabel;
	public Text sfxValueLabel;

	float mVolume;
	float sVolume;

	#endregion

	#region Methods

	/// <summary>
	/// Loads saved volumes (default 100) and the flag into the controls.
	/// </summary>
	public override void Open(bool closeOthers = true)
	{
		base.Open(closeOthers);
		mVolume = Session.GetFloat(SessionUtility.FLOAT_MUSIC_VOLUME, 100f);
		sVolume = Session.GetFloat(SessionUtility.FLOAT_SFX_VOLUME, 100f);
		// Setting slider values fires the change handlers when the value differs, so the direct
		// calls below cover an unchanged value.
		musicSlider.value = mVolume;
		sfxSlider.value = sVolume;
		sovietToggle.isOn = Session.GetBool(SessionUtility.BOOL_SOVIET_MODE, false);
		OnMusicChange(mVolume);
		OnSfxChange(sVolume);
	}

	#endregion

	void OnMusicChange(float value)
	{
		// Format 00 pads to two digits: 5 shows 05, 100 shows 100.
		musicValueLabel.text = value.ToString("00");
		mVolume = value;
		// Volume applies live while dragging but is only saved on OK.
		AudioManager.MusicVolume = value;
	}

	void OnSfxChange(float value)
	{
		sfxValueLabel.text = value.ToString("00");
		sVolume = value;
		AudioManager.SfxVolume = value;
	}

	void OnSovietToggled(bool value)
	{
		// Unlike volumes, the flag enters the session at once, though it reaches disk only at the
		// next save.
		Session.SetBool(SessionUtility.BOOL_SOVIET_MODE, value);
	}

	void OnOkClicked()
	{
		Session.SetFloat(SessionUtility.FLOAT_MUSIC_VOLUME, mVolume);
		Session.SetFloat(SessionUtility.FLOAT_SFX_VOLUME, sVolume);

		Session.SaveSession();

		UI.OpenView(ViewId.Main);
	}

	#region Cache

	void Awake()
	{
		musicSlider.onValueChanged.AddListener(OnMusicChange);
		sfxSlider.onValueChanged.AddListener(OnSfxChange);
		sovietToggle.onValueChanged.AddListener(OnSovietToggled);
		okButton.onClick.AddListener(OnOkClicked);
	}

	#endregion
}
