// The message receivers of the lock icon, the menu board, the banners around a hint ad and the
// review request on the clear screen.
using Example;
using UnityEngine;
using Xunit;

public class ReceiverTests : GameTest
{
	/// <summary>
	/// Unlike the other files, Wall here is a tap-command prefix; Screens is the path prefix.
	/// </summary>
	const string Wall = "tap PanelWalls/PanelWall OnScreenButton ";
	const string Screens = "PanelWalls/PanelWall/PanelWallCanvas/";
	const string Menu = "Canvas/Boards/MenuBoard(Clone)";

	void StartGame(bool debug = false)
	{
		// The debug flag reaches Start, so the quit test can compare release and debug runs.
		Start(debug: debug);
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");
	}

	[Fact]
	public void ASolvedNumberLockOpensItsIconWithTheKeySound()
	{
		StartGame();
		// Events 4 and 5 are set before entering 412, so its number lock takes input.
		ApplicationController.eventInfo[Const.Event.SHIKAKE4] = Const.EventInfo.ON;
		ApplicationController.eventInfo[Const.Event.SHIKAKE5] = Const.EventInfo.ON;
		Do(Wall + "412");
		const string Lock = Screens + "Screen412(Clone)";
		Assert.True(Active(Lock + "/m_LockImageObj/m_LockObj"));
		Assert.False(Active(Lock + "/m_LockImageObj/m_UnlockObj"));
		// Buttons 1, 2 and 3 are tapped 6, 8 and 3 times before OK.
		for (int i = 0; i < 6; i++) Do("tap " + Lock + " OnButton1");
		for (int i = 0; i < 8; i++) Do("tap " + Lock + " OnButton2");
		for (int i = 0; i < 3; i++) Do("tap " + Lock + " OnButton3");

		var opened = Do("tap " + Lock + " OnOKButton");
		// Opening the lock plays the key sound, hides m_LockObj and shows m_UnlockObj.
		Assert.Contains("sounds: m_UnlockKeySound", opened);
		Assert.False(Active(Lock + "/m_LockImageObj/m_LockObj"));
		Assert.True(Active(Lock + "/m_LockImageObj/m_UnlockObj"));
	}

	[Fact]
	public void RobotBWalksUpAndLocksTheIconAgain()
	{
		StartGame();
		// SHIKAKE34 lets board A accept its code.
		ApplicationController.eventInfo[Const.Event.SHIKAKE34] = Const.EventInfo.ON;
		const string Screen = Screens + "Screen750(Clone)", Board = "Canvas/Boards/ShikakeRoboABoard(Clone)";
		Do(Wall + "750", "tap " + Screen + " OnRoboAButton");
		Do("tap " + Board + " OnButtonRed", "tap " + Board + " OnButtonPink", "tap " + Board + " OnButtonBlue", "tap " + Board + " OnButtonBlack");

		var unlocked = Do("tap " + Board + " OnOKButton");
		Assert.Contains("sounds: m_UnlockKeySound", unlocked);
		Assert.True(Active(Screen + "/m_LockImageObj/m_UnlockObj"));

		// Five seconds after robot A falls, robot B has arrived: the lock icon is shown locked
		// again and robot B's button appears.
		Do("wait 5");
		Assert.True(Active(Screen + "/m_LockImageObj"));
		Assert.True(Active(Screen + "/m_LockImageObj/m_LockObj"));
		Assert.False(Active(Screen + "/m_LockImageObj/m_UnlockObj"));
		Assert.True(Active(Screen + "/m_RoboBButtonObj"));
	}

	[Fact]
	public void TheMenuBoardOpensAndClosesAndItsDebugLoadShowsTheTitle()
	{
		StartGame();
		Assert.Contains("board: " + Menu, Do("tap Canvas/Game/Menu/MenuButton OnMenuButton"));
		Assert.DoesNotContain("board:", Do("tap " + Menu + " OnCloseButton"));

		// The key on 115 is picked up before opening the menu, so the debug save holds that item.
		Do(Wall + "115", "tap " + Screens + "Screen115(Clone) OnKeyButton", "tap Canvas/Game/Menu/MenuButton OnMenuButton");
		Do("tap " + Menu + "/DebugSaveButton OnSaveButton");
		// The debug load returns to the title, closes the board, and restores the item, so the
		// items line begins 0001.
		var loaded = Do("tap " + Menu + "/DebugLoadButton OnLoadButton");
		Assert.Contains("screen: title", loaded);
		Assert.DoesNotContain("board:", loaded);
		Assert.Contains("items: 0001", loaded);
	}

	[Fact]
	public void AHintAdHidesTheBannersAndItsCloseBringsThemBack()
	{
		StartGame();
		Do("tap Canvas/Game/Menu/HintButton OnHintButton");
		var ad = Do("tap Canvas/Boards/WatchAdsBoard(Clone) OnCheckButton");
		// The log order is checked exactly: the banner view is destroyed and the other banner
		// hidden before the reward movie plays.
		Assert.Contains("ad: BannerView destroyed\nad: AdfurikunBannerUtility hide\nad: AdfurikunMovieRewardUtility play\n", ad);
		// After the movie-closed log line, the banner view is loaded again and the other banner
		// shown.
		Assert.Matches("動画を閉じた[^\n]*\nad: BannerView load stand-in-banner-unit 320x50 Bottom\nad: AdfurikunBannerUtility show\n", ad);
		Assert.True(Host.FindAny("AdfurikunBannerUtility").GetComponent<AdfurikunBannerUtility>().isShown);
	}

	[Fact]
	public void AFailedAdBringsTheBannersBackWithTheErrorBoard()
	{
		StartGame();
		// With no ad available, the error board opens, and the same banner reload and show still
		// happen.
		Do("set AdfurikunMovieRewardUtility m_NoAdAvailable true", "tap Canvas/Game/Menu/HintButton OnHintButton");
		var failed = Do("tap Canvas/Boards/WatchAdsBoard(Clone) OnCheckButton");
		Assert.Contains("board: Canvas/Boards/ErrorAdsBoard(Clone)", failed);
		Assert.Contains("ad: AdfurikunBannerUtility hide\nad: AdfurikunMovieRewardUtility play (no ad available)\n", failed);
		Assert.Contains("ad: BannerView load stand-in-banner-unit 320x50 Bottom\nad: AdfurikunBannerUtility show\n", failed);
	}

	[Fact]
	public void QuittingDisposesTheAdResourcesOnlyInAReleaseBuild()
	{
		StartGame();
		// Quitting a release run disposes the reward utility; a debug run disposes nothing.
		Assert.Contains("ad: AdfurikunMovieRewardUtility disposed", Do("quit"));
		StartGame(debug: true);
		Assert.DoesNotContain("disposed", Do("quit"));
	}

	[Fact]
	public void TheClearScreenAsksForAReviewAfter4SecondsUnlessAButtonWasPressed()
	{
		StartGame();
		// Two and a half seconds into the clear screen no URL has opened yet. One more second
		// opens the store page.
		var clear = Do(Wall + "760", "wait 2.5");
		Assert.Contains("screen: clear", clear);
		Assert.DoesNotContain("open url:", clear);
		Assert.Contains("open url: https://play.google.com/store/apps/details?id=", Do("wait 1"));

		StartGame();
		Do(Wall + "760");
		// Going to the title before the delay stops the request, even after four more seconds.
		var title = Do("tap Canvas/Clear/ClearButtons OnGoTitleButton", "wait 4");
		Assert.Contains("screen: title", title);
		Assert.DoesNotContain("open url:", title);
	}
}
