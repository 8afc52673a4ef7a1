// The PC board on Screen610 (ShikakePCBoard) and the monitor close-ups (MonitorBoard).
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PCBoardTests : GameTest
{
	/// <summary>
	/// Screen 610's clone, which carries the middle-monitor button that opens the board.
	/// </summary>
	const string Screen = "PanelWalls/PanelWall/PanelWallCanvas/Screen610(Clone)";
	/// <summary>
	/// The board clone, whose buttons and letter labels all the taps and reads below address.
	/// </summary>
	const string Board = "Canvas/Boards/ShikakePCBoard(Clone)";
	const string MenuButton = "Canvas/Game/Menu/MenuButton";

	/// <summary>A new game with the board's word and event set in the inspector, on screen 610 with the board open.</summary>
	void OpenBoard(bool seikaiScreen = false, int width = 1080, int height = 1920)
	{
		// Start takes the screen size so the layout test can run at a 3:4 resolution.
		Start(width, height);
		// The board template gets its word ZBCA and its unlock event SHIKAKE24 before the game
		// starts, so the clone opened later carries them.
		Do("set Templates/ShikakePCBoard m_SeikaiAngo ZBCA", "set Templates/ShikakePCBoard m_UnlockEventNo " + Const.Event.SHIKAKE24);
		// Only when asked, the board also moves to screen 611 on a right word.
		if (seikaiScreen) Do("set Templates/ShikakePCBoard m_OnSeikaiScreen true", "set Templates/ShikakePCBoard m_SeikaiScreen 611");
		// Title start, transition wait, jump to 610, then open the board with the middle monitor
		// button.
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3", "tap PanelWalls/PanelWall OnScreenButton 610", "tap " + Screen + " OnMonitorNakaButton");
	}

	/// <summary>Taps a letter button and lifts the finger, as a player does.</summary>
	static string[] Press(string button, int times = 1) =>
		Enumerable.Range(0, times).SelectMany(_ => new[] { "tap " + Board + " " + button, "mouse up" }).ToArray();

	/// <summary>
	/// Joins the four letter labels in order 0 to 3. After the solve taps in the first test this
	/// gives "ZBCA".
	/// </summary>
	static string Letters() => string.Concat(Enumerable.Range(0, 4).Select(i => Host.FindAny(Board + "/m_ButtonTextObj" + i).GetComponent<Text>().text));

	[Fact]
	public void TheRightWordOpensItsEventClosesTheBoardAndMovesToTheSeikaiScreen()
	{
		OpenBoard(seikaiScreen: true);
		Assert.Contains("board: " + Board, Now());
		Assert.False(Host.FindAny(MenuButton).activeSelf);

		// From AAAA: one down on letter 1 wraps A to Z, one up on letter 2 gives B, two ups on
		// letter 3 give C, and letter 4 stays A, giving ZBCA.
		Do(Press("OnDownButton1").Concat(Press("OnUpButton2")).Concat(Press("OnUpButton3", 2)).ToArray());
		Assert.Equal("ZBCA", Letters());
		var output = Do("tap " + Board + " OnOKButton");
		// The events line has one digit per event, so the character at the prefix length plus
		// SHIKAKE24 is that event's flag. '1' means the right word turned it on.
		Assert.Equal('1', Line(output, "events: ")["events: ".Length + Const.Event.SHIKAKE24]);
		Assert.Contains("sounds: m_UnlockKeySound", output);
		Assert.DoesNotContain("board:", output);
		// The expected play line names 611 together with the Screen610 clone path.
		Assert.Contains("screen: play 611 (" + Screen + ")", output);
		Assert.True(Host.FindAny(Screen + "/m_UnlockImageObj").activeSelf);
		Assert.True(Host.FindAny(MenuButton).activeSelf);
	}

	[Fact]
	public void WithoutASeikaiScreenTheRightWordClosesTheBoardWhereYouAre()
	{
		OpenBoard();
		Do(Press("OnDownButton1").Concat(Press("OnUpButton2")).Concat(Press("OnUpButton3", 2)).ToArray());
		var output = Do("tap " + Board + " OnOKButton");
		Assert.Equal('1', Line(output, "events: ")["events: ".Length + Const.Event.SHIKAKE24]);
		Assert.DoesNotContain("board:", output);
		Assert.Contains("screen: play 610", output);
	}

	[Fact]
	public void ALetterChangesOnlyWhenTheFingerIsReleased()
	{
		OpenBoard();
		// A tap alone plays the tap sound and shows the on sprite, but the letter stays A.
		var tapped = Do("tap " + Board + " OnUpButton1");
		Assert.Contains("sounds: m_ButtonTapSound", tapped);
		Assert.Equal("AAAA", Letters());
		Assert.Equal("m_ButtonOnSprite", Host.FindAny(Board + "/m_ButtonImage0").GetComponent<Image>().sprite.name);

		// The release applies the change (A to B) and puts back the off sprite. The first label's
		// local position is expected to be (-210, 0, 0).
		Do("mouse up");
		Assert.Equal("BAAA", Letters());
		Assert.Equal("m_ButtonOffSprite", Host.FindAny(Board + "/m_ButtonImage0").GetComponent<Image>().sprite.name);
		Assert.Equal(new Vector3(-210, 0, 0), Host.FindAny(Board + "/m_ButtonTextObj0").transform.localPosition);

		// Letters wrap both ways: down from A gives Z, and up from Z gives A again.
		Do(Press("OnDownButton4"));
		Assert.Equal("BAAZ", Letters());
		Do(Press("OnUpButton4"));
		Assert.Equal("BAAA", Letters());
	}

	[Fact]
	public void AWrongWordPlaysTheLockSoundAndKeepsTheBoardOpen()
	{
		OpenBoard();
		Do(Press("OnUpButton1"));
		var output = Do("tap " + Board + " OnOKButton");
		// The newline right after the lock sound means it is the only sound in that line.
		Assert.Contains("sounds: m_LockKeySound\n", output);
		Assert.Contains("board: " + Board, output);
		Assert.Equal('0', Line(output, "events: ")["events: ".Length + Const.Event.SHIKAKE24]);
	}

	[Fact]
	public void LettersAreKeptInShikake24PassWhenTheBoardClosesAndOpensAgain()
	{
		OpenBoard();
		// Three releases step the first letter A → B → C → D.
		Do(Press("OnUpButton1", 3));
		var closed = Do("tap " + Board + " OnCloseButton");
		Assert.DoesNotContain("board:", closed);
		Assert.True(Host.FindAny(MenuButton).activeSelf);
		// Closing stores the letters in ApplicationController.shikake24Pass, and reopening reads
		// them back, which is why the next press gives EAAA.
		Assert.Equal("DAAA", ApplicationController.shikake24Pass);

		Do("tap " + Screen + " OnMonitorNakaButton");
		Assert.Equal("DAAA", Letters());
		Do(Press("OnUpButton1"));
		Assert.Equal("EAAA", Letters());
	}

	[Fact]
	public void AnOpenedBoardIgnoresItsButtons()
	{
		Start();
		Do("set Templates/ShikakePCBoard m_SeikaiAngo ZBCA", "set Templates/ShikakePCBoard m_UnlockEventNo " + Const.Event.SHIKAKE24);
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");
		// With SHIKAKE23 and SHIKAKE24 already on, screen 610 shows m_DispPassObj, and the board
		// opened from it ignores input.
		ApplicationController.eventInfo[Const.Event.SHIKAKE23] = Const.EventInfo.ON;
		ApplicationController.eventInfo[Const.Event.SHIKAKE24] = Const.EventInfo.ON;
		Do("tap PanelWalls/PanelWall OnScreenButton 610", "tap " + Screen + " OnMonitorNakaButton");
		Assert.True(Host.FindAny(Screen + "/m_DispPassObj").activeSelf);

		// Neither the letter press nor OK plays a sound, the letters stay AAAA, and the board
		// stays open.
		var output = Do(Press("OnUpButton1").Append("tap " + Board + " OnOKButton").ToArray());
		Assert.DoesNotContain("sounds:", output);
		Assert.Equal("AAAA", Letters());
		Assert.Contains("board: " + Board, Now());
	}

	[Fact]
	public void OnA34ScreenTheBoardSitsHigher()
	{
		// 1536 by 2048 is a 3:4 screen. There the board sits at y 40 and its background at y 105.
		OpenBoard(width: 1536, height: 2048);
		Assert.Equal(40f, Host.FindAny(Board).transform.localPosition.y);
		Assert.Equal(105f, Host.FindAny(Board + "/m_BGObj").transform.localPosition.y);
	}

	[Fact]
	public void TheMonitorCloseUpsOpenAndCloseWithTheMenuButtonHidden()
	{
		Start();
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3", "tap PanelWalls/PanelWall OnScreenButton 610");
		// Pairs each monitor button on 610 with the board it opens. Each pair must hide the menu
		// button while open, and closing must play the system tap sound and bring it back.
		foreach (var (button, board) in new[] { ("OnMonitorHidariButton", "ZoomHidariMonitorBoard"), ("OnMonitorMigiButton", "ZoomMigiMonitorBoard"),
			("OnHintMonitorHidariButton", "ZoomHintHidariMonitorBoard"), ("OnHintMonitorNakaButton", "ZoomHintNakaMonitorBoard"), ("OnHintMonitorMigiButton", "ZoomHintMigiMonitorBoard") })
		{
			Assert.Contains("board: Canvas/Boards/" + board + "(Clone)\n", Do("tap " + Screen + " " + button));
			Assert.False(Host.FindAny(MenuButton).activeSelf);
			var closed = Do("tap Canvas/Boards/" + board + "(Clone) OnCloseButton");
			Assert.DoesNotContain("board:", closed);
			Assert.Contains("sounds: m_TapSystemButtonSound", closed);
			Assert.True(Host.FindAny(MenuButton).activeSelf);
		}
	}
}
