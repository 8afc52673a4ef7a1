// How to play, sound, menu, external links, sound effects and music.
using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleBoardTests : GameTest
{
	/// <summary>
	/// Paths of the board clones created under Canvas/Boards while a board is open.
	/// </summary>
	const string HowToPlay = "Canvas/Boards/HowToPlayBoard(Clone)";
	const string SoundBoard = "Canvas/Boards/SoundBoard(Clone)";
	const string MenuBoard = "Canvas/Boards/MenuBoard(Clone)";

	/// <summary>
	/// Builds a five-character string with the page number where that page object is active and "-"
	/// elsewhere, so "1----" means only page 1 is shown.
	/// </summary>
	static string ShownPages() =>
		string.Concat(Enumerable.Range(1, 5).Select(i => Host.FindAny($"{HowToPlay}/m_Page{i}Obj").activeSelf ? i.ToString() : "-"));

	[Fact]
	public void HowToPlayStepsThroughFivePagesBothWaysWrapsAndCloses()
	{
		Start();
		var opened = Do("tap Canvas/TitleButton/HowToPlayButton OnHowToPlayButton");
		Assert.Contains("board: " + HowToPlay, opened);
		Assert.Equal("1----", ShownPages());
		// In English the plain localized image shows, not the Arabic one.
		Assert.True(Host.FindAny(HowToPlay + "/m_Page1Obj/m_LocalizeObj").activeSelf);
		Assert.False(Host.FindAny(HowToPlay + "/m_Page1Obj/m_LocalizeARObj").activeSelf);

		// Right steps forward one page at a time; from page 5 it wraps to page 1.
		Do("tap " + HowToPlay + " OnRightButton");
		Assert.Equal("-2---", ShownPages());
		Do("tap " + HowToPlay + " OnRightButton", "tap " + HowToPlay + " OnRightButton", "tap " + HowToPlay + " OnRightButton");
		Assert.Equal("----5", ShownPages());
		Do("tap " + HowToPlay + " OnRightButton");
		Assert.Equal("1----", ShownPages());
		// Left from page 1 wraps back to page 5, and each page turn plays the system button sound.
		var left = Do("tap " + HowToPlay + " OnLeftButton");
		Assert.Equal("----5", ShownPages());
		Assert.Contains("sounds: m_TapSystemButtonSound", left);

		var closed = Do("tap " + HowToPlay + " OnCloseButton");
		Assert.DoesNotContain("board:", closed);
	}

	[Fact]
	public void HowToPlayPagesShowTheArabicImagesInArabic()
	{
		Start();
		// The language is changed after launch but before the board opens, so the board reads it
		// when it opens.
		ApplicationController.language = Const.Language.ARABIC;
		Do("tap Canvas/TitleButton/HowToPlayButton OnHowToPlayButton");
		Assert.False(Host.FindAny(HowToPlay + "/m_Page1Obj/m_LocalizeObj").activeSelf);
		Assert.True(Host.FindAny(HowToPlay + "/m_Page1Obj/m_LocalizeARObj").activeSelf);
		// Wrapping to page 5 still shows the Arabic image there, not only on page 1.
		Do("tap " + HowToPlay + " OnLeftButton");
		Assert.True(Host.FindAny(HowToPlay + "/m_Page5Obj/m_LocalizeARObj").activeSelf);
	}

	[Fact]
	public void PageOnesTapHandBlinksEvery07Seconds()
	{
		Start();
		Do("tap Canvas/TitleButton/HowToPlayButton OnHowToPlayButton");
		var hand = Host.FindAny(HowToPlay + "/m_Page1Obj/m_TapImage").GetComponent<Image>();
		var flips = new List<(int frame, string sprite)>();
		// Sixty single-frame steps are enough to see the blink change three times.
		for (int frame = 0; frame < 60; frame++)
		{
			var before = hand.sprite.name;
			// The invariant culture keeps "." as the decimal separator in the wait command.
			Do("wait " + Engine.FrameTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (hand.sprite.name != before) flips.Add((frame, hand.sprite.name));
		}
		// Three changes: the first and third show the same sprite, and the first two are the on
		// and off sprites in some order.
		Assert.Equal(3, flips.Count);
		Assert.Equal(flips[0].sprite, flips[2].sprite);
		Assert.Equal(new[] { "m_TapOffSprite", "m_TapSprite" }, new[] { flips[0].sprite, flips[1].sprite }.OrderBy(s => s));
		// A gap of 21 or 22 steps between changes is what the test accepts as 0.7 s, allowing one
		// step of rounding.
		Assert.All(flips.Zip(flips.Skip(1), (a, b) => b.frame - a.frame), gap => Assert.InRange(gap, 21, 22));
	}

	[Fact]
	public void SoundBoardOpensWithTheStoredVolumesAndStoresThemOnlyOnClose()
	{
		Start();
		// The prefs are written and the game is restarted, so the board opens with values read at
		// launch.
		PlayerPrefs.SetFloat("MusicVolume", 0.25f);
		PlayerPrefs.SetFloat("EffectVolume", 0.75f);
		Restart();
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");
		var opened = Do("tap Canvas/Game/Menu/MusicButton OnMusicButton");
		Assert.Contains("board: " + SoundBoard, opened);
		Assert.Equal(0.25f, Host.FindAny(SoundBoard + "/m_MusicVolumeSlider").GetComponent<Slider>().value);
		Assert.Equal(0.75f, Host.FindAny(SoundBoard + "/m_EffectVolumeSlider").GetComponent<Slider>().value);

		// A music slider at 0 sets the mixer to -80 at once, but the pref keeps 0.25 until the
		// board closes.
		var moved = Do("set " + SoundBoard + "/m_MusicVolumeSlider value 0",
			"tap " + SoundBoard + " OnValueChangeMusicSlider " + SoundBoard + "/m_MusicVolumeSlider");
		Assert.Contains("mixer: MusicVolume = -80\n", moved);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("MusicVolume"));

		// On close only the moved music value changes; the effect value stays 0.75.
		var closed = Do("tap " + SoundBoard + " OnCloseButton");
		Assert.DoesNotContain("board:", closed);
		Assert.Equal(0f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("EffectVolume"));
	}

	[Fact]
	public void MenuMusicButtonMutesAndUnmutesAndTheMenuClosesAgain()
	{
		Start();
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");
		var menu = Do("tap Canvas/Game/Menu/MenuButton OnMenuButton");
		Assert.Contains("board: " + MenuBoard, menu);

		// Muting sets masterVol to -80 and stores SOUND_OFF. The in-game menu button and the
		// board's own button both switch to their off image.
		var muted = Do("tap " + MenuBoard + "/MusicButton OnMusicButton");
		Assert.Contains("mixer: masterVol = -80", muted);
		Assert.Equal(Const.Sound.SOUND_OFF, PlayerPrefs.GetInt("SoundOn"));
		Assert.True(Host.FindAny("Canvas/Game/Menu/MusicButton/m_OffImageObj").activeSelf);
		Assert.False(Host.FindAny("Canvas/Game/Menu/MusicButton/m_OnImageObj").activeSelf);
		Assert.True(Host.FindAny(MenuBoard + "/MusicButton/m_OffImageObj").activeSelf);

		// Unmuting clears masterVol instead of setting it to a value, and stores SOUND_ON.
		var unmuted = Do("tap " + MenuBoard + "/MusicButton OnMusicButton");
		Assert.Contains("mixer: masterVol cleared", unmuted);
		Assert.Equal(Const.Sound.SOUND_ON, PlayerPrefs.GetInt("SoundOn"));
		Assert.True(Host.FindAny("Canvas/Game/Menu/MusicButton/m_OnImageObj").activeSelf);
		Assert.False(Host.FindAny(MenuBoard + "/MusicButton/m_OffImageObj").activeSelf);

		var closed = Do("tap " + MenuBoard + " OnCloseButton");
		Assert.DoesNotContain("board:", closed);
		Assert.Contains("sounds: m_TapSystemButtonSound", closed);
	}

	[Fact]
	public void TitleBannersOpenTheirStorePages()
	{
		Start();
		const string store = "open url: https://play.google.com/store/apps/";
		// The same banner yields a different store id once m_onSparkler is true; the developer
		// banner opens a dev page instead.
		var plain = Line(Do("tap Canvas/TitleUI/MyAdsBannerButton OnMyAdsBannerButton"), store + "details?id=");
		Do("set Canvas/TitleUI/MyAdsBannerButton m_onSparkler true");
		var sparkler = Line(Do("tap Canvas/TitleUI/MyAdsBannerButton OnMyAdsBannerButton"), store + "details?id=");
		Assert.NotEqual(plain, sparkler);
		Assert.Contains(store + "dev?id=", Do("tap Canvas/TitleUI/BrarodexBannerButton OnBrarodexBannerButton"));
	}

	[Fact]
	public void ClearScreenReviewButtonOpensTheStorePage()
	{
		Start();
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");
		// Tapping screen button 760 goes straight to the clear screen.
		Assert.Contains("screen: clear", Do("tap PanelWalls/PanelWall OnScreenButton 760"));
		var review = Do("tap Canvas/Clear/ClearButtons OnReviewButton");
		Assert.Contains("open url: https://play.google.com/store/apps/details?id=", review);
		Assert.Contains("sounds: m_TapSystemButtonSound", review);
	}

	[Fact]
	public void EachEffectPlaysItsOwnClipOnTheOneEffectSource()
	{
		Start();
		// Pairs of an AudioMixerController method with the clip it must play. A few clip names
		// differ from their method's name, for example PlayOpenAutoDoorSound with
		// m_AutodoorOpenSound.
		var effects = new (string method, string clip)[]
		{
			("PlayTapSound", "m_TapSound"), ("PlaySystemButtonTapSound", "m_TapSystemButtonSound"),
			("PlayGetItemSound", "m_GetItemSound"), ("PlayButtonTapSound", "m_ButtonTapSound"),
			("PlayUnlockKeySound", "m_UnlockKeySound"), ("PlayLockKeySound", "m_LockKeySound"),
			("PlayBookTurnPageSound", "m_BookTurnPageSound"), ("PlayOpenMemoSound", "m_OpenMemoSound"),
			("PlayOpenShikakeSound", "m_OpenShikakeSound"), ("PlayOpenDoorSound", "m_OpenDoorSound"),
			("PlayCloseNezumiDoorSound", "m_CloseNezumiDoorSound"), ("PlayOpenAutoDoorSound", "m_AutodoorOpenSound"),
			("PlayOpenTetsuDoorSound", "m_OpenTetsuDoorSound"), ("PlayKnockDoorSound", "m_KnockDoorSound"),
			("PlaySetFuseSound", "m_SetFuseSound"), ("PlayDengenLampSound", "m_DengenLampSound"),
			("PlayElectricitySound", "m_ElectricitySound"), ("PlayShortBombSound", "m_ShortBombSound"),
			("PlayPCSound", "m_PlayPCSound"), ("PlayRoboSound", "m_RoboSound"), ("PlayDestroyRoboSound", "m_DestroyRoboSound"),
		};
		// Every effect plays through this one source, so after each call its clip must be the one
		// just reported.
		var source = Host.FindAny("AudioMixerController/m_AudioSource").GetComponent<AudioSource>();
		foreach (var (method, clip) in effects)
		{
			// The trailing newline checks that exactly this clip, and no second one, is reported.
			Assert.Contains("sounds: " + clip + "\n", Do("tap AudioMixerController " + method));
			Assert.Equal(clip, source.clip.name);
		}
	}

	[Fact]
	public void MusicPlaysOnceInPlayAndStopsOnTheTitle()
	{
		Start();
		var music = Host.FindAny("GameController/m_AudioSource").GetComponent<AudioSource>();
		Assert.Contains("GameController.m_AudioSource", Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3"));
		// PlayMusic while the music already plays reports nothing and does not start it again.
		Assert.DoesNotContain("GameController.m_AudioSource", Do("tap GameController PlayMusic"));
		Assert.True(music.isPlaying);

		// Returning to the title stops the music, and the next PlayMusic starts it again.
		Assert.Contains("screen: title", Do("tap UIController DispTitle"));
		Assert.False(music.isPlaying);
		Assert.Contains("GameController.m_AudioSource", Do("tap GameController PlayMusic"));
		Assert.True(music.isPlaying);
	}
}
