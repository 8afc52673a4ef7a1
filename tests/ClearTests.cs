// The clear screen, its title button (after an interstitial movie in the release build) and sharing.
using Example;
using UnityEngine;
using Xunit;

public class ClearTests : GameTest
{
	/// <summary>
	/// A tap command names an object path, then the message sent to it, then an optional argument,
	/// as in OnScreenButton 760 below.
	/// </summary>
	const string TitleButton = "tap Canvas/Clear/ClearButtons OnGoTitleButton";
	const string ShareButton = "tap Canvas/Clear/ShareButton OnShareButton";

	/// <summary>
	/// Starts a game, taps Start and waits three seconds. It then jumps straight to screen 760 and
	/// returns what that jump printed.
	/// </summary>
	string ClearGame(bool debug = false)
	{
		Start(debug: debug);
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");
		return Do("tap PanelWalls/PanelWall OnScreenButton 760");
	}

	static bool Shown(string path) => Host.FindAny(path).activeInHierarchy;

	static bool MusicPlaying() => Host.FindAny("GameController").GetComponent<GameplayController>().m_AudioSource.isPlaying;

	[Fact]
	public void Screen760ShowsTheClearScreenAndItsTitleButtonPlaysAMovieBeforeTheTitle()
	{
		var clear = ClearGame();
		Assert.Contains("screen: clear (PanelWalls/PanelWall/PanelWallCanvas/Screen760(Clone))", clear);
		Assert.False(Shown("Canvas/Game"));
		Assert.False(Shown("Canvas/AdPanel"));
		Assert.True(Shown("Canvas/Clear/m_TextObj"));
		Assert.False(Shown("Canvas/Clear/m_ARTextObj"));

		// Sent directly, the message prints nothing, so the next two waits split the output. After
		// 0.5 seconds the interstitial has played and the clear screen still shows; after 0.3 more
		// the title is up.
		GameObject.Find("Canvas/Clear/ClearButtons").SendMessage("OnGoTitleButton");
		var movie = Do("wait 0.5");
		Assert.Contains("ad: AdfurikunMovieInterstitialUtility play", movie);
		Assert.Contains("screen: clear", movie);

		var title = Do("wait 0.3");
		Assert.Contains("screen: title", title);
		Assert.Contains("title buttons: LoadButton MoveButton HowToPlayButton", title);
		Assert.Equal(0, ApplicationController.nowScreenNo);
		// No children remain under the wall canvas, so the Screen760 clone is gone.
		Assert.Empty(Host.FindAny("PanelWalls/PanelWall/PanelWallCanvas").transform);
		Assert.False(MusicPlaying());
	}

	[Fact]
	public void InTheDebugBuildTheTitleButtonGoesStraightToTheTitle()
	{
		ClearGame(debug: true);
		var title = Do(TitleButton);
		Assert.Contains("screen: title", title);
		Assert.Contains("sounds: m_TapSystemButtonSound", title);
		Assert.DoesNotContain("ad:", title);
	}

	[Fact]
	public void AnInterstitialThatFailsStillLeadsToTheTitleWithTheBannerBack()
	{
		Start();
		// The set command makes the interstitial report that no ad is available. The title must
		// still follow, with the banner shown again.
		Do("set AdfurikunMovieInterstitialUtility m_NoAdAvailable true", "tap Canvas/TitleButton/StartButton OnStartButton", "wait 3",
			"tap PanelWalls/PanelWall OnScreenButton 760");
		var title = Do(TitleButton);
		Assert.Contains("ad: AdfurikunMovieInterstitialUtility play (no ad available)", title);
		Assert.Contains("ad: AdfurikunBannerUtility show", title);
		Assert.Contains("screen: title", title);
	}

	[Fact]
	public void InArabicTheClearScreenShowsItsTextAsAPicture()
	{
		Start();
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");
		// The language changes after the start but before screen 760 opens, and the clear screen
		// then shows its Arabic picture.
		ApplicationController.language = Const.Language.ARABIC;
		Do("tap PanelWalls/PanelWall OnScreenButton 760");
		Assert.True(Shown("Canvas/Clear/m_ARTextObj"));
		Assert.False(Shown("Canvas/Clear/m_TextObj"));
	}

	[Fact]
	public void SharingSendsTheLanguagesMessageWithTheShareImage()
	{
		ClearGame();
		// Before any tap, the share button already shows the share image sprite.
		Assert.Equal("m_GoogleShareImage", Host.FindAny("Canvas/Clear/ShareButton/m_ShareButtonImage").GetComponent<UnityEngine.UI.Image>().sprite.name);
		var english = Do(ShareButton);
		Assert.Contains("sounds: m_TapSystemButtonSound", english);
		Assert.Contains("share: Hello Share Intent | Escape Game : Robotics Institute iOS[https://goo.gl/example1] Android[https://goo.gl/example2] #milavo | image Share/shareImage\n", english);

		// The language switches between two taps. The second message is the Japanese one, with an
		// extra hashtag, and the clear screen stays.
		ApplicationController.language = Const.Language.JAPANESE;
		var japanese = Do(ShareButton);
		Assert.Contains("share: Hello Share Intent | 脱出ゲーム ドクターＪのロボット研究所 iOS[https://goo.gl/example1] Android[https://goo.gl/example2] #milavo #脱出ゲーム | image Share/shareImage\n", japanese);
		Assert.Contains("screen: clear", japanese);
	}
}
