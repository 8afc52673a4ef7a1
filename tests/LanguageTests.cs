// The language board, the localized texts and the Arabic image swaps.
using System;
using Example;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks the language board and how the chosen language reaches the texts. Tapping a language on
/// the board rewrites the texts already on screen at once and stores the choice under the
/// PlayerPrefs key "Language", which a Restart reads back. Arabic swaps text objects for image
/// objects and hides the texts. With no stored choice, the language comes from the system locale
/// and is not stored. Text reads the UI Text on the object at a path.
/// </summary>
public class LanguageTests : GameTest
{
	const string Board = "Canvas/Boards/LanguageBoard(Clone)";

	static string Text(string path) => Host.FindAny(path).GetComponent<Text>().text;

	[Fact]
	public void ChoosingFrenchChangesTheTitleTextsAtOnceAndARestartKeepsThem()
	{
		Start();
		Assert.Equal("Start", Text("Canvas/TitleButton/m_StartButtonTextObj"));
		Assert.Contains("board: " + Board, Do("tap Canvas/TitleUI/LanguageButton OnLanguageButton"));
		Assert.Equal("Language", Text(Board + "/m_LanguageTitleTextObj"));

		// Index 7 on the board is French, as the asserts below show.
		Do("tap " + Board + " OnLanguageButton 7");
		Assert.Equal("Jouer", Text("Canvas/TitleButton/m_StartButtonTextObj"));
		Assert.Equal("Comment jouer", Text("Canvas/TitleButton/m_HowToPlayButtonTextObj"));
		Assert.Equal("Langue", Text(Board + "/m_LanguageTitleTextObj"));
		Assert.Equal(Const.Language.FRENCH, UnityEngine.PlayerPrefs.GetInt("Language"));
		Assert.DoesNotContain("board:", Do("tap " + Board + " OnCloseButton"));

		Restart();
		// After Restart the stored choice is loaded again, and the title matches the French entry
		// of the localized text table.
		Assert.Equal(Const.Language.FRENCH, ApplicationController.language);
		Assert.Equal("Jouer", Text("Canvas/TitleButton/m_StartButtonTextObj"));
		Assert.Equal(Text("Canvas/TitleUI/m_TitleTextObj/m_TitleText"), AutoLocalization.LocalizedTexts.Get(AutoLocalization.LocalizedTextKey.Title, AutoLocalization.AvailableLanguage.French));
	}

	[Fact]
	public void ArabicShowsTheImagesInsteadOfTheTextsAndBackAgain()
	{
		Start();
		// Index 11 selects Arabic.
		Do("tap Canvas/TitleUI/LanguageButton OnLanguageButton", "tap " + Board + " OnLanguageButton 11");
		Assert.True(Host.FindAny("Canvas/TitleUI/m_ARTitleTextObj").activeSelf);
		Assert.False(Host.FindAny("Canvas/TitleUI/m_TitleTextObj").activeSelf);
		// The text's own object may be active, but it is hidden in the hierarchy because its
		// parent is off.
		Assert.False(Host.FindAny("Canvas/TitleUI/m_TitleTextObj/m_TitleText").activeInHierarchy);
		Assert.True(Host.FindAny("Canvas/TitleUI/m_ARTitleTextObj/m_ARTitleText").activeInHierarchy);
		Assert.True(Host.FindAny("Canvas/TitleButton/m_StartButtonARTextImageObj").activeSelf);
		Assert.False(Host.FindAny("Canvas/TitleButton/m_StartButtonTextObj").activeSelf);
		Assert.True(Host.FindAny(Board + "/m_ARLanguageTitleImageObj").activeSelf);
		// Arabic has no texts of its own: the hidden texts fall back to English.
		Assert.Equal("Start", Text("Canvas/TitleButton/m_StartButtonTextObj"));

		// Index 1 brings the texts back, in Japanese.
		Do("tap " + Board + " OnLanguageButton 1");
		Assert.False(Host.FindAny("Canvas/TitleUI/m_ARTitleTextObj/m_ARTitleText").activeInHierarchy);
		Assert.True(Host.FindAny("Canvas/TitleUI/m_TitleTextObj/m_TitleText").activeInHierarchy);
		Assert.True(Host.FindAny("Canvas/TitleButton/m_StartButtonTextObj").activeSelf);
		Assert.Equal("スタート", Text("Canvas/TitleButton/m_StartButtonTextObj"));
	}

	[Fact]
	public void AFirstLaunchOnAJapaneseSystemShowsJapaneseTextsWithoutStoringTheChoice()
	{
		// Set before Start so that the locale check on first launch sees a Japanese system.
		Environment.SetEnvironmentVariable("LC_ALL", "ja_JP.UTF-8");
		Start();
		Assert.Equal(Const.Language.JAPANESE, ApplicationController.language);
		Assert.Equal("スタート", Text("Canvas/TitleButton/m_StartButtonTextObj"));
		Assert.Equal("脱出ゲーム", Text("Canvas/TitleUI/m_TitleTextObj/m_EscapeGameText"));
		// No key is written, so the detected language is not kept as a choice.
		Assert.False(UnityEngine.PlayerPrefs.HasKey("Language"));
	}

	[Fact]
	public void ABoardOpenedLaterShowsItsMessagesInTheChosenLanguage()
	{
		Start();
		// Index 6 is German; the sound board opened afterwards shows its title in German.
		Do("tap Canvas/TitleUI/LanguageButton OnLanguageButton", "tap " + Board + " OnLanguageButton 6", "tap " + Board + " OnCloseButton");
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3", "tap Canvas/Game/Menu/MusicButton OnMusicButton");
		Assert.Equal("Musik", Text("Canvas/Boards/SoundBoard(Clone)/m_MusicTitleTextObj"));
	}
}
