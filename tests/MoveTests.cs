// Moving between screens, the redirects, the events recorded on sight, and the move buttons
// that close-up boards hide.
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MoveTests : GameTest
{
	/// <summary>
	/// Path prefix shared by every screen clone on the wall. Shows and all the tap paths here are
	/// built from it.
	/// </summary>
	const string Wall = "PanelWalls/PanelWall/PanelWallCanvas/";

	/// <summary>
	/// Builds the status line printed when a screen starts playing. For example, Shows(200) gives
	/// "screen: play 200 (PanelWalls/PanelWall/PanelWallCanvas/Screen200(Clone))" plus a newline,
	/// so Contains checks both the number and the clone path.
	/// </summary>
	static string Shows(int screen) => $"screen: play {screen} ({Wall}Screen{screen}(Clone))\n";

	/// <summary>
	/// Jumps straight to a screen through the wall's screen button and returns the printed output,
	/// so any redirect shows up in the play line.
	/// </summary>
	string Go(int screen) => Do("tap PanelWalls/PanelWall OnScreenButton " + screen);

	/// <summary>
	/// The three-second wait lets the start transition finish before the first in-game tap.
	/// </summary>
	void NewGame() => Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");

	[Fact]
	public void ScreenLeftRightAndBackButtonsShowTheirScreenAlone()
	{
		// Start must run before the template edits, and the edits must come before NewGame, so the
		// screen clones made during play carry the added buttons.
		Start();
		// Builds the loop 100 → 200 → 210 → 220 → 100 with one button of each kind. ScreenButton
		// takes its target from m_ButtonNo; the other three take it from m_ScreenNo.
		Do("add Templates/Screen100/Left ScreenLeftButton", "set Templates/Screen100/Left m_ScreenNo 200",
			"add Templates/Screen200/Right ScreenRightButton", "set Templates/Screen200/Right m_ScreenNo 210",
			"add Templates/Screen210/Door ScreenButton", "set Templates/Screen210/Door m_ButtonNo 220",
			"add Templates/Screen220/Back BackButton", "set Templates/Screen220/Back m_ScreenNo 100");
		NewGame();
		// Each tap must play exactly the next screen of the loop, which proves every button kind
		// reads its own target field.
		Assert.Contains(Shows(200), Do("tap " + Wall + "Screen100(Clone)/Left OnLeftButton"));
		Assert.Contains(Shows(210), Do("tap " + Wall + "Screen200(Clone)/Right OnRightButton"));
		Assert.Contains(Shows(220), Do("tap " + Wall + "Screen210(Clone)/Door OnButton"));
		Assert.Contains(Shows(100), Do("tap " + Wall + "Screen220(Clone)/Back OnBackButton"));
		// After Back leaves 220, the previous-screen number is 220, not 100.
		Assert.Equal(220, ApplicationController.beforeScreenNo);
	}

	[Fact]
	public void BackButtonWithAnEventGoesToTheEventScreenOnceTheEventIsOn()
	{
		Start();
		// Screen412's Back goes to 410 until the event in m_EventNo is on, then to m_EventScreenNo
		// 411. Screen263's Back gets an event but no screen numbers at all.
		Do("add Templates/Screen412/Back BackButton", "set Templates/Screen412/Back m_ScreenNo 410",
			"set Templates/Screen412/Back m_UseEvent true", "set Templates/Screen412/Back m_EventNo 6",
			"set Templates/Screen412/Back m_EventScreenNo 411",
			"add Templates/Screen263/Back BackButton", "set Templates/Screen263/Back m_UseEvent true",
			"set Templates/Screen263/Back m_EventNo 15");
		NewGame();
		// The Back button lives on the clone, which exists only while its screen is shown, so
		// every tap is preceded by Go.
		Go(412);
		Assert.Contains(Shows(410), Do("tap " + Wall + "Screen412(Clone)/Back OnBackButton"));
		// Writing eventInfo directly turns the event on without playing its puzzle.
		ApplicationController.eventInfo[Const.Event.SHIKAKE6] = Const.EventInfo.ON;
		Go(412);
		Assert.Contains(Shows(411), Do("tap " + Wall + "Screen412(Clone)/Back OnBackButton"));

		// No event screen: the button stays where it is.
		ApplicationController.eventInfo[Const.Event.SHIKAKE15] = Const.EventInfo.ON;
		Go(263);
		Assert.Contains(Shows(263), Do("tap " + Wall + "Screen263(Clone)/Back OnBackButton"));
	}

	[Fact]
	public void LockedScreensRedirectUntilTheirEventIsOn()
	{
		Start();
		NewGame();
		// With no events on, each locked screen redirects. For example, asking for 261 plays 263
		// and asking for 931 plays 936, while 932 plays itself.
		Assert.Contains(Shows(263), Go(261));
		Assert.Contains(Shows(412), Go(411));
		Assert.Contains(Shows(432), Go(431));
		Assert.Contains(Shows(512), Go(511));
		Assert.Contains(Shows(712), Go(711));
		Assert.Contains(Shows(936), Go(931));
		Assert.Contains(Shows(932), Go(932));

		// Once these seven events are on, every redirect above stops. 932 instead moves on to 933.
		foreach (var e in new[] { Const.Event.SHIKAKE15, Const.Event.SHIKAKE6, Const.Event.SHIKAKE28, Const.Event.SHIKAKE7, Const.Event.DOOR, Const.Event.SHIKAKE19, Const.Event.SHIKAKE20 })
			ApplicationController.eventInfo[e] = Const.EventInfo.ON;
		Assert.Contains(Shows(261), Go(261));
		Assert.Contains(Shows(411), Go(411));
		Assert.Contains(Shows(431), Go(431));
		Assert.Contains(Shows(511), Go(511));
		Assert.Contains(Shows(711), Go(711));
		Assert.Contains(Shows(931), Go(931));
		Assert.Contains(Shows(933), Go(932));
		// With the USB item marked GET_ITEM, and the events still on, 932 moves on to 934 instead
		// of 933.
		ApplicationController.itemInfo[Const.Item.USB] = Const.ItemInfo.GET_ITEM;
		Assert.Contains(Shows(934), Go(932));
	}

	[Fact]
	public void SomeScreensRecordTheirEventOnSightAndSaveIt()
	{
		Start();
		NewGame();
		// Seven screens are visited and the expected string has seven digits set. It is checked in
		// the status dump and in the EventInfo PlayerPrefs key, so recording an event also saves
		// it.
		foreach (var screen in new[] { 115, 160, 180, 700, 811, 820, 913 }) Go(screen);
		const string seen = "0010010000000000001001000001000000011000";
		Assert.Contains("events: " + seen, Now());
		Assert.Equal(seen, PlayerPrefs.GetString("EventInfo"));

		// 931 is shown only once SHIKAKE19 is on, so what it records is already there.
		ApplicationController.eventInfo[Const.Event.SHIKAKE19] = Const.EventInfo.ON;
		Assert.Contains("events: 0010010000000000001101000001000000011000", Go(931));
	}

	[Fact]
	public void CloseUpBoardsHideTheMoveButtonsAndTheMenuButtonUntilClosed()
	{
		Start();
		// The MoveButton tag is set on all three buttons. Back also gets its own Image, so the
		// list below covers both child Images and Back's own.
		Do("add Templates/Screen200/Left ScreenLeftButton", "set Templates/Screen200/Left tag MoveButton",
			"add Templates/Screen200/Right ScreenRightButton", "set Templates/Screen200/Right tag MoveButton",
			"add Templates/Screen200/Back Image", "add Templates/Screen200/Back BackButton", "set Templates/Screen200/Back tag MoveButton");
		NewGame();
		Go(200);
		var images = new[] { "Left/Image", "Right/Image", "Back/Image", "Back" };

		// Opens the zoom memo board through UIController rather than a screen button.
		var open = Do("tap UIController DispZoomMemoBoard");
		Assert.Contains("board: Canvas/Boards/ZoomMemoBoard(Clone)", open);
		// While the board is open, every listed Image must be disabled and the menu button
		// inactive.
		Assert.All(images, p => Assert.False(Host.FindAny(Wall + "Screen200(Clone)/" + p).GetComponent<Image>().enabled));
		Assert.False(Host.FindAny("Canvas/Game/Menu/MenuButton").activeSelf);

		// Closing must re-enable every listed Image and the menu button, and must log no
		// exception.
		var closed = Do("tap Canvas/Boards/ZoomMemoBoard(Clone) OnCloseButton");
		Assert.DoesNotContain("board:", closed);
		Assert.DoesNotContain("exception", closed);
		Assert.All(images, p => Assert.True(Host.FindAny(Wall + "Screen200(Clone)/" + p).GetComponent<Image>().enabled));
		Assert.True(Host.FindAny("Canvas/Game/Menu/MenuButton").activeSelf);
	}
}
