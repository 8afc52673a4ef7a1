/*
 * A volume settings panel. Awake fits the background when onAspect34 is set, and it shows either
 * text titles or the AR title images depending on the language. Start puts the stored volumes on
 * the sliders. Each slider change goes straight to the audio mixer and to ApplicationController,
 * and closing writes both volumes to PlayerPrefs before the panel is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SoundBoard : MonoBehaviour {

	[SerializeField] public Slider m_MusicVolumeSlider;
	[SerializeField] public Slider m_EffectVolumeSlider;
	[SerializeField] public GameObject m_CloseImageObj;
	[SerializeField] public GameObject m_BGObj;
	[SerializeField] public GameObject m_MusicTitleTextObj;
	[SerializeField] public GameObject m_SoundTitleTextObj;
	[SerializeField] public GameObject m_ARMusicTitleImageObj;
	[SerializeField] public GameObject m_ARSoundTitleImageObj;
	private bool m_OnButton;

	// Use this for initialization
	void Awake() {
		if( ApplicationController.onAspect34 == true ) {
			m_BGObj.transform.localPosition = new Vector3( 0f, 80f, 0f );
			m_BGObj.GetComponent< RectTransform >().sizeDelta = new Vector2( 860, 990 );
		}
		// Exactly one title set is active: the AR images for Arabic, and the text objects
		// otherwise.
		if( ApplicationController.language == Const.Language.ARABIC ) {
			m_MusicTitleTextObj.SetActive( false );
			m_SoundTitleTextObj.SetActive( false );
			m_ARMusicTitleImageObj.SetActive( true );
			m_ARSoundTitleImageObj.SetActive( true );
		} else {
			m_MusicTitleTextObj.SetActive( true );
			m_SoundTitleTextObj.SetActive( true );
			m_ARMusicTitleImageObj.SetActive( false );
			m_ARSoundTitleImageObj.SetActive( false );
		}
	}

	// Use this for initialization
	void Start() {
		m_MusicVolumeSlider.value = ApplicationController.musicVolume;
		m_EffectVolumeSlider.value = ApplicationController.effectVolume;
	}

	/// <summary>
	/// Applies the new music volume to the mixer at once. It is written to PlayerPrefs only when
	/// the panel closes.
	/// </summary>
	public void OnValueChangeMusicSlider( Slider _slider ) {
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "SetMusicVolume", _slider.value );
		ApplicationController.musicVolume = _slider.value;
	}

	/// <summary>
	/// Same flow as the music slider, for effect volume.
	/// </summary>
	public void OnValueChangeSoundSlider( Slider _slider ) {
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "SetEffectVolume", _slider.value );
		ApplicationController.effectVolume = _slider.value;
	}

	public void OnCloseButton() {
		// Guard so that taps during the 0.2-second tween don't start another close.
		if( m_OnButton == true ) {
			return;
		}
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlaySystemButtonTapSound" );
		m_OnButton = true;
		m_CloseImageObj.transform.DOPunchScale( new Vector3( 0.5f, 0.5f, 0.5f ), 0.2f ).OnComplete( () => {
			// Saving happens after the tween, just before the destroy. PlayerPrefs.Save writes the
			// stored values to disk.
			PlayerPrefs.SetFloat( Const.PlayerPrefsKey.MusicVolume, ApplicationController.musicVolume );
			PlayerPrefs.SetFloat( Const.PlayerPrefsKey.EffectVolume, ApplicationController.effectVolume );
			PlayerPrefs.Save();
			Destroy( gameObject );
		} );
	}

}
