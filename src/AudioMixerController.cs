/*
 * Controls game audio through one mixer and one AudioSource. Other scripts reach these private
 * methods by name through SendMessage on the object tagged AudioMixerController, so renaming one
 * breaks those calls. Volumes are 0 to 1 values mapped onto the mixer's MusicVolume and
 * EffectVolume parameters, while mute works on masterVol on its own, so unmuting restores sound
 * without touching the two volume levels. Every effect plays on the same source, so starting one
 * effect cuts off any that is still playing.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioMixerController : MonoBehaviour
{
	public AudioMixer m_MasterMixer;
	public AudioSource m_AudioSource;
	public AudioClip m_TapSound;							// タップ音
	public AudioClip m_TapSystemButtonSound;				// システムボタンタップ音
	public AudioClip m_GetItemSound;						// アイテム入手音
	public AudioClip m_ButtonTapSound;						// ゲーム内ボタンタップ音
	public AudioClip m_UnlockKeySound;						// 鍵くるくる音
	public AudioClip m_LockKeySound;						// カチャ音
	public AudioClip m_BookTurnPageSound;					// 本めくる音
	public AudioClip m_OpenMemoSound;						// メモ開く音
	public AudioClip m_OpenShikakeSound;					// 仕掛け開く音
	public AudioClip m_OpenDoorSound;						// ドア開く音
	public AudioClip m_CloseNezumiDoorSound;				// 鼠返し閉じる音
	public AudioClip m_AutodoorOpenSound;					// 自動ドア開く音
	public AudioClip m_OpenTetsuDoorSound;					// フェンスのドア開く音
	public AudioClip m_KnockDoorSound;						// ドアヤードア叩く音
	public AudioClip m_SetFuseSound;						// ヒューズ入れる音
	public AudioClip m_DengenLampSound;						// 電源ランプ点滅音
	public AudioClip m_ElectricitySound;					// チビチビ電気音
	public AudioClip m_ShortBombSound;						// ショートする音
	public AudioClip m_PlayPCSound;							// PC起動音
	public AudioClip m_RoboSound;							// ロボ音
	public AudioClip m_DestroyRoboSound;					// ロボ壊れる音

	// 音操作
	void MuteSoundVolume ()
	{
		// -80 dB is used as silence; ClearFloat in UnmuteSoundVolume hands masterVol back to the
		// mixer snapshot instead of storing an old level.
		m_MasterMixer.SetFloat ("masterVol", -80.0f);
	}

	void UnmuteSoundVolume ()
	{
		m_MasterMixer.ClearFloat ("masterVol");
	}

	void SetMusicVolume (float _volume)
	{
		// Mathf.Lerp clamps the input to 0 to 1, so 0 gives -80 dB, 0.5 gives -40 dB, 1 gives 0
		// dB, and values outside the range are held at the ends.
		m_MasterMixer.SetFloat ("MusicVolume", Mathf.Lerp (-80.0f, 0.0f, _volume));
	}

	void SetEffectVolume (float _volume)
	{
		m_MasterMixer.SetFloat ("EffectVolume", Mathf.Lerp (-80.0f, 0.0f, _volume));
	}

	/// <summary>
	/// Same mapping as SetMusicVolume; ApplicationController sends the saved level here at launch.
	/// </summary>
	void SetMusicVolumeValue (float _value)
	{
		m_MasterMixer.SetFloat ("MusicVolume", Mathf.Lerp (-80.0f, 0.0f, _value));
	}

	void SetEffectVolumeValue (float _value)
	{
		m_MasterMixer.SetFloat ("EffectVolume", Mathf.Lerp (-80.0f, 0.0f, _value));
	}

	// 効果音
	void PlayTapSound ()
	{
		// Swapping the clip and calling Play restarts the shared source, so only the latest effect
		// is heard.
		m_AudioSource.clip = m_TapSound;
		m_AudioSource.Play ();
	}

	void PlaySystemButtonTapSound ()
	{
		m_AudioSource.clip = m_TapSystemButtonSound;
		m_AudioSource.Play ();
	}

	void PlayGetItemSound ()
	{
		m_AudioSource.clip = m_GetItemSound;
		m_AudioSource.Play ();
	}

	void PlayButtonTapSound ()
	{
		m_AudioSource.clip = m_ButtonTapSound;
		m_AudioSource.Play ();
	}

	void PlayUnlockKeySound ()
	{
		m_AudioSource.clip = m_UnlockKeySound;
		m_AudioSource.Play ();
	}

	void PlayLockKeySound ()
	{
		m_AudioSource.clip = m_LockKeySound;
		m_AudioSource.Play ();
	}

	void PlayBookTurnPageSound ()
	{
		m_AudioSource.clip = m_BookTurnPageSound;
		m_AudioSource.Play ();
	}

	void PlayOpenMemoSound ()
	{
		m_AudioSource.clip = m_OpenMemoSound;
		m_AudioSource.Play ();
	}

	void PlayOpenShikakeSound ()
	{
		m_AudioSource.clip = m_OpenShikakeSound;
		m_AudioSource.Play ();
	}

	void PlayOpenDoorSound ()
	{
		m_AudioSource.clip = m_OpenDoorSound;
		m_AudioSource.Play ();
	}

	void PlayCloseNezumiDoorSound ()
	{
		m_AudioSource.clip = m_CloseNezumiDoorSound;
		m_AudioSource.Play ();
	}

	void PlayOpenAutoDoorSound ()
	{
		m_AudioSource.clip = m_AutodoorOpenSound;
		m_AudioSource.Play ();
	}

	void PlayOpenTetsuDoorSound ()
	{
		m_AudioSource.clip = m_OpenTetsuDoorSound;
		m_AudioSource.Play ();
	}

	void PlayKnockDoorSound ()
	{
		m_AudioSource.clip = m_KnockDoorSound;
		m_AudioSource.Play ();
	}

	void PlaySetFuseSound ()
	{
		m_AudioSource.clip = m_SetFuseSound;
		m_AudioSource.Play ();
	}

	void PlayDengenLampSound ()
	{
		m_AudioSource.clip = m_DengenLampSound;
		m_AudioSource.Play ();
	}

	void PlayElectricitySound ()
	{
		m_AudioSource.clip = m_ElectricitySound;
		m_AudioSource.Play ();
	}

	void PlayShortBombSound ()
	{
		m_AudioSource.clip = m_ShortBombSound;
		m_AudioSource.Play ();
	}

	void PlayPCSound ()
	{
		m_AudioSource.clip = m_PlayPCSound;
		m_AudioSource.Play ();
	}

	void PlayRoboSound ()
	{
		m_AudioSource.clip = m_RoboSound;
		m_AudioSource.Play ();
	}

	void PlayDestroyRoboSound ()
	{
		m_AudioSource.clip = m_DestroyRoboSound;
		m_AudioSource.Play ();
	}
}
