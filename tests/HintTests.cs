// Hints and answers, paid for by rewarded movies in the release build.
using Example;
using UnityEngine;
using Xunit;

public class HintTests : GameTest
{
	const string Boards = "Canvas/Boards/";
	/// <summary>
	/// In the release build this opens the board that asks to watch a movie. In the debug build it
	/// opens the hint board directly.
	/// </summary>
	const string HintButton = "tap Canvas/Game/Menu/HintButton OnHintButton";
	/// <summary>
	/// The hint board clone holds the chosen hint as HintN(Clone), where N is the hint number.
	/// </summary>
	const string Hint = Boards + "HintBoard(Clone)/";
	const string Answer = Boards + "AnswerBoard(Clone)/";

	void NewGame(bool debug = false)
	{
		Start(debug: debug);
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");
	}

	/// <summary>
	/// If FindAny gives back no GameObject, the result is false.
	/// </summary>
	static bool Shown(string path) => Host.FindAny(path) is GameObject go && go.activeInHierarchy;

	static bool MusicPlaying() => Host.FindAny("GameController").GetComponent<GameplayController>().m_AudioSource.isPlaying;

	/// <summary>
	/// Turns every event on and marks every item as got, except the fuse, which is marked deleted.
	/// Single tests then undo one step from there.
	/// </summary>
	static void AllDone()
	{
		for (int i = 0; i < ApplicationController.eventInfo.Length; i++) ApplicationController.eventInfo[i] = Const.EventInfo.ON;
		for (int i = 0; i < ApplicationController.itemInfo.Length; i++) ApplicationController.itemInfo[i] = Const.ItemInfo.GET_ITEM;
		ApplicationController.itemInfo[Const.Item.FUSE] = Const.ItemInfo.DELETE_ITEM;
	}

	[Fact]
	public void InTheReleaseBuildAMovieBuysTheHintAndAnotherTheAnswer()
	{
		NewGame();
		var asked = Do(HintButton);
		Assert.Contains("board: " + Boards + "WatchAdsBoard(Clone)", asked);
		Assert.Contains("sounds: m_TapSystemButtonSound", asked);

		var hint = Do($"tap {Boards}WatchAdsBoard(Clone) OnCheckButton");
		Assert.Contains("ad: AdfurikunMovieRewardUtility play", hint);
		// The music stopped when the movie started, so closing the movie starts it again.
		Assert.Contains("GameController.m_AudioSource", hint);
		Assert.Contains("analytics: Hint HintNo=1", hint);
		// The board line names the hint board alone, so the asking board has closed.
		Assert.Contains("board: " + Hint.TrimEnd('/') + "\n", hint);
		Assert.DoesNotContain("WatchAdsBoard", hint);
		Assert.True(Shown(Hint + "Hint1(Clone)"));
		// A new game starts at hint 1.
		Assert.Equal(1, ApplicationController.hintNo);

		// The answer button shows only from the second page, so the page is turned first.
		Do($"tap {Hint}Hint1(Clone)/HintRightButton OnHintRightButton");
		var askedAnswer = Do($"tap {Hint}Hint1(Clone)/HintAnswerButton OnHintAnswerButton");
		Assert.Contains("board: " + Boards + "WatchAdsAnswerBoard(Clone)", askedAnswer);
		var answer = Do($"tap {Boards}WatchAdsAnswerBoard(Clone) OnCheckButton");
		Assert.Contains("ad: AdfurikunMovieRewardUtility play", answer);
		Assert.Contains("analytics: Answer AnswerNo=1", answer);
		Assert.Contains("board: " + Answer.TrimEnd('/') + "\n", answer);
		Assert.DoesNotContain("HintBoard", answer);
		// The answer clone is numbered one below its hint: hint 1 opens Answer0, and hint 7 later
		// opens Answer6.
		Assert.True(Shown(Answer + "Answer0(Clone)"));

		var closed = Do($"tap {Boards}AnswerBoard(Clone) OnCloseButton");
		Assert.DoesNotContain("board:", closed);
		// Closing the answer board leaves the music playing.
		Assert.True(MusicPlaying());
	}

	[Fact]
	public void InTheDebugBuildHintAndAnswerOpenWithoutAMovie()
	{
		NewGame(debug: true);
		var hint = Do(HintButton);
		Assert.Contains("board: " + Hint.TrimEnd('/') + "\n", hint);
		Assert.DoesNotContain("ad:", hint);

		Do($"tap {Hint}Hint1(Clone)/HintRightButton OnHintRightButton");
		var answer = Do($"tap {Hint}Hint1(Clone)/HintAnswerButton OnHintAnswerButton");
		Assert.Contains("board: " + Answer.TrimEnd('/') + "\n", answer);
		Assert.DoesNotContain("HintBoard", answer);
		Assert.DoesNotContain("ad:", answer);
	}

	[Fact]
	public void TheHintFollowsTheProgressAndNoneIsLeftWhenAllIsDone()
	{
		NewGame(debug: true);
		AllDone();
		// With everything done except SHIKAKE36, the hint is 33.
		ApplicationController.eventInfo[Const.Event.SHIKAKE36] = Const.EventInfo.OFF;
		Assert.Contains("analytics: Hint HintNo=33", Do(HintButton));
		Assert.True(Shown(Hint + "Hint33(Clone)"));
		Do($"tap {Boards}HintBoard(Clone) OnCloseButton");

		// A fuse that is held rather than used gives hint 15, even with the rest done.
		ApplicationController.itemInfo[Const.Item.FUSE] = Const.ItemInfo.GET_ITEM;
		Assert.Contains("analytics: Hint HintNo=15", Do(HintButton));
		Do($"tap {Boards}HintBoard(Clone) OnCloseButton");

		// With all done the hint number is 0. Hint0 shows, it has no answer button even on its
		// second page, and hintNo stays 0.
		AllDone();
		var none = Do(HintButton);
		Assert.Contains("analytics: Hint HintNo=0", none);
		Assert.True(Shown(Hint + "Hint0(Clone)"));
		Do($"tap {Hint}Hint0(Clone)/HintRightButton OnHintRightButton");
		Assert.False(Shown(Hint + "Hint0(Clone)/HintAnswerButton"));
		Assert.Equal(0, ApplicationController.hintNo);
	}

	[Fact]
	public void HintPagesStepLeftAndRightAndTheConfiguredPageSwitchesItsEvent()
	{
		NewGame(debug: true);
		// The Hint1 template is set to switch event 30 at page number 2.
		Do("set Templates/Hint1 m_OnEvent true", "set Templates/Hint1 m_EventNo 30", "set Templates/Hint1 m_SaveEventPageNo 2");
		Do(HintButton);
		const string Hint1 = Hint + "Hint1(Clone)/";
		Assert.True(Shown(Hint1 + "m_PageObj0"));
		Assert.False(Shown(Hint1 + "m_PageObj1"));
		Assert.True(Shown(Hint1 + "HintRightButton"));
		Assert.False(Shown(Hint1 + "HintLeftButton"));
		Assert.False(Shown(Hint1 + "HintAnswerButton"));
		// On the first page, event 30 is still off and only the right button shows.
		Assert.Equal(Const.EventInfo.OFF, ApplicationController.eventInfo[30]);

		var right = Do($"tap {Hint1}HintRightButton OnHintRightButton");
		Assert.Contains("sounds: m_TapSystemButtonSound", right);
		Assert.True(Shown(Hint1 + "m_PageObj1"));
		Assert.False(Shown(Hint1 + "m_PageObj0"));
		Assert.False(Shown(Hint1 + "HintRightButton"));
		Assert.True(Shown(Hint1 + "HintLeftButton"));
		Assert.True(Shown(Hint1 + "HintAnswerButton"));
		// Turning to the second page switches event 30 on: the events line starts with 30 zeros,
		// then 1, and EventInfo stores it.
		Assert.Contains("events: " + new string('0', 30) + "1", right);
		Assert.Equal('1', PlayerPrefs.GetString("EventInfo")[30]);

		// Going back left hides the answer button again.
		Do($"tap {Hint1}HintLeftButton OnHintLeftButton");
		Assert.True(Shown(Hint1 + "m_PageObj0"));
		Assert.False(Shown(Hint1 + "HintAnswerButton"));
	}

	[Fact]
	public void AHintOpenedOnItsScreenStartsOnItsStartPage()
	{
		NewGame(debug: true);
		// Hint1 is tied to screen 110, with start page 2.
		Do("set Templates/Hint1 m_HintScreenNo 110", "set Templates/Hint1 m_StartPageNo 2");
		Do(HintButton);
		// Opened on another screen, the hint starts on its first page object.
		Assert.True(Shown(Hint + "Hint1(Clone)/m_PageObj0"));
		Do($"tap {Boards}HintBoard(Clone) OnCloseButton");

		Do("tap PanelWalls/PanelWall OnScreenButton 110", HintButton);
		// Opened on 110, it starts on the second page object, with the answer button shown.
		Assert.True(Shown(Hint + "Hint1(Clone)/m_PageObj1"));
		Assert.False(Shown(Hint + "Hint1(Clone)/m_PageObj0"));
		Assert.True(Shown(Hint + "Hint1(Clone)/HintAnswerButton"));
	}

	[Fact]
	public void AnswerPagesStepAndSwitchTheirEventAndTheJapaneseOnlyPartsHideInOtherLanguages()
	{
		NewGame(debug: true);
		// Answer0 is set to switch event 20 at page number 1. The add command puts AnswerJPN on a
		// JapaneseText object under its first page.
		Do("set Templates/Answer0 m_OnEvent true", "set Templates/Answer0 m_EventNo 20", "set Templates/Answer0 m_SaveEventPageNo 1",
			"add Templates/Answer0/m_PageObj0/JapaneseText AnswerJPN");
		Do(HintButton, $"tap {Hint}Hint1(Clone)/HintRightButton OnHintRightButton", $"tap {Hint}Hint1(Clone)/HintAnswerButton OnHintAnswerButton");
		const string Answer0 = Answer + "Answer0(Clone)/";
		Assert.True(Shown(Answer0 + "m_PageObj0"));
		// In English the Japanese-only part is hidden.
		Assert.False(Shown(Answer0 + "m_PageObj0/JapaneseText"));
		Assert.False(Shown(Answer0 + "HintLeftButton"));
		Assert.Equal(Const.EventInfo.OFF, ApplicationController.eventInfo[20]);

		var right = Do($"tap {Answer0}HintRightButton OnHintRightButton");
		Assert.True(Shown(Answer0 + "m_PageObj1"));
		Assert.False(Shown(Answer0 + "HintRightButton"));
		Assert.True(Shown(Answer0 + "HintLeftButton"));
		// Moving to the second page switches event 20 on.
		Assert.Contains("events: " + new string('0', 20) + "1", right);

		Do($"tap {Answer0}HintLeftButton OnHintLeftButton");
		Assert.True(Shown(Answer0 + "m_PageObj0"));
		Do($"tap {Boards}AnswerBoard(Clone) OnCloseButton");

		// In Japanese the same part shows the next time the answer opens.
		ApplicationController.language = Const.Language.JAPANESE;
		Do(HintButton, $"tap {Hint}Hint1(Clone)/HintRightButton OnHintRightButton", $"tap {Hint}Hint1(Clone)/HintAnswerButton OnHintAnswerButton");
		Assert.True(Shown(Answer0 + "m_PageObj0/JapaneseText"));
	}

	[Fact]
	public void TheSeventhAnswersSecondPageSlidesItsTwoPicturesTogether()
	{
		NewGame(debug: true);
		// The progress set here makes hint 7 the current one, and Answer6's second page gets
		// Answer7Page.
		Do("add Templates/Answer6/m_PageObj1 Answer7Page");
		ApplicationController.itemInfo[Const.Item.CHEESE1] = Const.ItemInfo.GET_ITEM;
		ApplicationController.itemInfo[Const.Item.KEY_ROYA] = Const.ItemInfo.GET_ITEM;
		for (int e = Const.Event.SHIKAKE3; e <= Const.Event.SHIKAKE6; e++) ApplicationController.eventInfo[e] = Const.EventInfo.ON;
		var answer = Do(HintButton, $"tap {Hint}Hint7(Clone)/HintRightButton OnHintRightButton", $"tap {Hint}Hint7(Clone)/HintAnswerButton OnHintAnswerButton");
		Assert.Contains("analytics: Answer AnswerNo=7", answer);

		Do($"tap {Answer}Answer6(Clone)/HintRightButton OnHintRightButton");
		// Right after the page turn, the pictures stand apart, mirrored about 0. The left one is
		// between -99 and -1, and the right one is at its negative.
		float left = Host.FindAny(Answer + "Answer6(Clone)/m_PageObj1/ImageLeftObj").transform.localPosition.x;
		float right = Host.FindAny(Answer + "Answer6(Clone)/m_PageObj1/ImageRightObj").transform.localPosition.x;
		Assert.InRange(left, -99f, -1f);
		Assert.Equal(-left, right, 3);
		// After 1.5 seconds, both have reached 0.
		Do("wait 1.5");
		Assert.Equal(0f, Host.FindAny(Answer + "Answer6(Clone)/m_PageObj1/ImageLeftObj").transform.localPosition.x, 3);
		Assert.Equal(0f, Host.FindAny(Answer + "Answer6(Clone)/m_PageObj1/ImageRightObj").transform.localPosition.x, 3);
	}

	[Fact]
	public void AMovieThatFailsShowsTheErrorBoardAndGivesMusicAndBannerBack()
	{
		NewGame();
		// The set command makes the rewarded movie report that no ad is available.
		Do("set AdfurikunMovieRewardUtility m_NoAdAvailable true", HintButton);
		var failed = Do($"tap {Boards}WatchAdsBoard(Clone) OnCheckButton");
		Assert.Contains("ad: AdfurikunMovieRewardUtility play (no ad available)", failed);
		// A failed movie opens the error board instead of the hint. It logs no analytics and shows
		// the banner again.
		Assert.Contains("board: " + Boards + "ErrorAdsBoard(Clone)\n", failed);
		Assert.DoesNotContain("HintBoard", failed);
		Assert.DoesNotContain("analytics:", failed);
		Assert.Contains("ad: AdfurikunBannerUtility show", failed);
		Assert.True(MusicPlaying());
		// In English the error board shows its text, not the Arabic picture.
		Assert.True(Shown(Boards + "ErrorAdsBoard(Clone)/m_Text1Obj"));
		Assert.False(Shown(Boards + "ErrorAdsBoard(Clone)/m_ARTextImage1Obj"));

		var closed = Do($"tap {Boards}ErrorAdsBoard(Clone) OnCloseButton");
		Assert.DoesNotContain("board:", closed);
		Assert.Contains("sounds: m_TapSystemButtonSound", closed);
	}

	[Fact]
	public void ClosingTheAskingBoardsPlaysNoMovieAndArabicShowsTheirTextAsPictures()
	{
		NewGame();
		ApplicationController.language = Const.Language.ARABIC;
		Do(HintButton);
		// In Arabic the asking board shows its picture and hides the text. Closing it plays no
		// movie.
		Assert.True(Shown(Boards + "WatchAdsBoard(Clone)/m_ARTextImageObj"));
		Assert.False(Shown(Boards + "WatchAdsBoard(Clone)/m_TextObj"));
		var closed = Do($"tap {Boards}WatchAdsBoard(Clone) OnCloseButton");
		Assert.DoesNotContain("board:", closed);
		Assert.DoesNotContain("ad:", closed);

		// In the release build the hint is bought by a movie, and then the answer is asked for.
		Do(HintButton, $"tap {Boards}WatchAdsBoard(Clone) OnCheckButton", $"tap {Hint}Hint1(Clone)/HintRightButton OnHintRightButton",
			$"tap {Hint}Hint1(Clone)/HintAnswerButton OnHintAnswerButton");
		Assert.True(Shown(Boards + "WatchAdsAnswerBoard(Clone)/m_ARNetTextImageObj"));
		var kept = Do($"tap {Boards}WatchAdsAnswerBoard(Clone) OnCloseButton");
		// Closing the answer's asking board goes back to the hint board, with no movie.
		Assert.Contains("board: " + Hint.TrimEnd('/') + "\n", kept);
		Assert.DoesNotContain("AnswerBoard", kept);
		Assert.DoesNotContain("ad:", kept);

		// Closing the hint board leaves no board open.
		Assert.DoesNotContain("board:", Do($"tap {Boards}HintBoard(Clone) OnCloseButton"));
	}
}
