/*
 * Defines the selectable languages and the keys of localized texts, plus an event-system interface
 * whose UpdateUI can be dispatched to handlers through ExecuteEvents. AvailableLanguage starts at
 * 1, so its default value 0 names no language.
 */
using UnityEngine.EventSystems;

namespace AutoLocalization
{
	public enum AvailableLanguage
	{
		English = 1,
		Japanese,
		ChineseSimplified,
		ChineseTraditional,
		Korean,
		Spanish,
		German,
		French,
		Russian,
		Italian,
		Portuguese,
	}

	public enum LocalizedTextKey
	{
		BtnPlayStart = 0,
		BtnLoadGame = 1,
		BtnHowToPlay = 2,
		Menu = 3,
		Language = 4,
		HelpTitle1 = 5,
		HelpTips1 = 6,
		HelpTitle2 = 7,
		HelpTips2 = 8,
		HelpTitle3 = 9,
		HelpTips3 = 10,
		HelpTitle4 = 11,
		HelpTips4 = 12,
		HelpTitle5 = 13,
		HelpTips5 = 14,
		WatchAds = 15,
		Congrats = 16,
		EscapeSuccess = 17,
		LostData = 18,
		WantToProceed = 19,
		EscapeGame = 20,
		Title = 21,
		Answer = 22,
		AdsError = 23,
		TryAgain = 24,
		Music = 25,
		Sound = 26,
		AdsInternet = 27,
	}

	public interface LocalizerInterface : IEventSystemHandler
	{
		void UpdateUI();
	}
}
