// The robots on screen 750 and their colour boards.
using Example;
using UnityEngine;
using Xunit;

public class RoboTests : GameTest
{
	const string Screen = "PanelWalls/PanelWall/PanelWallCanvas/Screen750(Clone)";
	const string BoardA = "Canvas/Boards/ShikakeRoboABoard(Clone)";
	const string BoardB = "Canvas/Boards/ShikakeRoboBBoard(Clone)";

	/// <summary>A new game with the events given on, on screen 750.</summary>
	string StartOn750(params int[] events)
	{
		Start();
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");
		// Events go on before entering 750, so the screen builds robot and lock state from them.
		foreach (var e in events) ApplicationController.eventInfo[e] = Const.EventInfo.ON;
		return Do("tap PanelWalls/PanelWall OnScreenButton 750");
	}

	/// <summary>Taps the colours, then OK; returns what OK printed.</summary>
	string Press(string board, params string[] colours)
	{
		// Each colour name is appended to OnButton, for example "Red" gives OnButtonRed.
		foreach (var c in colours) Do("tap " + board + " OnButton" + c);
		return Do("tap " + board + " OnOKButton");
	}

	[Fact]
	public void TheRightColoursDestroyRobotAThenRobotBAndShowTheDoorButton()
	{
		// With SHIKAKE34 and SHIKAKE35 on, entering plays the robot sound and shows only robot A's
		// button.
		var shown = StartOn750(Const.Event.SHIKAKE34, Const.Event.SHIKAKE35);
		Assert.Contains("sounds: m_RoboSound", shown);
		Assert.True(Active(Screen + "/m_RoboAButtonObj"));
		Assert.False(Active(Screen + "/m_RoboBButtonObj"));

		Assert.Contains("board: " + BoardA, Do("tap " + Screen + " OnRoboAButton"));
		Assert.False(Active("Canvas/Game/Menu/MenuButton"));
		// Red, Pink, Blue, Black solves board A: the board closes, event 31 is set, and the unlock
		// and destroy sounds play.
		var solvedA = Press(BoardA, "Red", "Pink", "Blue", "Black");
		Assert.DoesNotContain("board:", solvedA);
		Assert.Contains(Events(31, 34, 35), solvedA);
		Assert.Contains("m_UnlockKeySound, m_DestroyRoboSound", solvedA);
		Assert.False(Active(Screen + "/m_RoboAButtonObj"));

		// After five seconds robot A is gone, robot B stands at (71, -169, -200) with its button,
		// the lock is back, and the menu returns.
		Do("wait 5");
		Assert.False(Active(Screen + "/m_RoboAObj"));
		Assert.Equal(new Vector3(71, -169, -200).ToString(), Host.FindAny(Screen + "/m_RoboBObj").transform.localPosition.ToString());
		Assert.True(Active(Screen + "/m_RoboBButtonObj"));
		Assert.True(Active(Screen + "/m_LockImageObj/m_LockObj"));
		Assert.True(Active("Canvas/Game/Menu/MenuButton"));

		Assert.Contains("board: " + BoardB, Do("tap " + Screen + " OnRoboBButton"));
		// Green, Red, Black, Blue solves board B and sets event 32. Three seconds later robot B
		// and the lock are gone, and door button 751 shows.
		var solvedB = Press(BoardB, "Green", "Red", "Black", "Blue");
		Assert.Contains(Events(31, 32, 34, 35), solvedB);
		Assert.Contains("m_DestroyRoboSound", solvedB);
		Do("wait 3");
		Assert.False(Active(Screen + "/m_RoboBObj"));
		Assert.False(Active(Screen + "/m_LockImageObj"));
		Assert.True(Active(Screen + "/m_Button751Obj"));
		Assert.True(Active("Canvas/Game/Menu/MenuButton"));
	}

	[Fact]
	public void AWrongOrderPlaysTheLockSoundAndStartsTheCodeAgain()
	{
		StartOn750(Const.Event.SHIKAKE34);
		Do("tap " + Screen + " OnRoboAButton");
		// Swapping the last two colours gives the lock sound, keeps the board open, and sets no
		// event.
		var wrong = Press(BoardA, "Red", "Pink", "Black", "Blue");
		Assert.Contains("sounds: m_LockKeySound", wrong);
		Assert.Contains("board: " + BoardA, wrong);
		Assert.Contains(Events(34), wrong);

		// A fifth colour is not taken: the first four count.
		Assert.Contains(Events(31, 34), Press(BoardA, "Red", "Pink", "Blue", "Black", "Yellow"));
	}

	[Fact]
	public void BeforeTheBookIsReadEvenTheRightColoursAreRefusedAndCleared()
	{
		// Without SHIKAKE34 the right colours are refused.
		StartOn750();
		Do("tap " + Screen + " OnRoboAButton");
		Assert.Contains("sounds: m_LockKeySound", Press(BoardA, "Red", "Pink", "Blue", "Black"));

		// Turning the event on and pressing OK again still fails, because the refused entry was
		// cleared.
		ApplicationController.eventInfo[Const.Event.SHIKAKE34] = Const.EventInfo.ON;
		var cleared = Do("tap " + BoardA + " OnOKButton");
		Assert.Contains("sounds: m_LockKeySound", cleared);
		Assert.Contains(Events(34), cleared);
	}

	[Fact]
	public void AfterRobotAOnlyRobotBStandsInFrontAndRefusesItsCodeBeforeSHIKAKE35()
	{
		// With 31 and 34 on, robot A is absent and robot B stands in front at scale 240. Its code
		// is refused while SHIKAKE35 is off.
		var shown = StartOn750(Const.Event.SHIKAKE31, Const.Event.SHIKAKE34);
		Assert.False(Active(Screen + "/m_RoboAObj"));
		Assert.True(Active(Screen + "/m_RoboBButtonObj"));
		Assert.Equal(new Vector3(240, 240, 240).ToString(), Host.FindAny(Screen + "/m_RoboBObj").transform.localScale.ToString());
		Assert.Contains("sounds: m_RoboSound", shown);

		Do("tap " + Screen + " OnRoboBButton");
		Assert.Contains("sounds: m_LockKeySound", Press(BoardB, "Green", "Red", "Black", "Blue"));
		// Closing board B restores the menu button.
		var closed = Do("tap " + BoardB + " OnCloseButton");
		Assert.DoesNotContain("board:", closed);
		Assert.True(Active("Canvas/Game/Menu/MenuButton"));
	}

	[Fact]
	public void AfterBothRobotsTheScreenShowsOnlyTheDoorButtonAndTheRobotButtonsDoNothing()
	{
		// With 31 and 32 on, no robot sound plays, robots and lock are hidden, the door button
		// shows, and robot buttons open no board.
		var shown = StartOn750(Const.Event.SHIKAKE31, Const.Event.SHIKAKE32);
		Assert.DoesNotContain("m_RoboSound", shown);
		Assert.False(Active(Screen + "/m_RoboAObj"));
		Assert.False(Active(Screen + "/m_RoboBObj"));
		Assert.False(Active(Screen + "/m_LockImageObj"));
		Assert.True(Active(Screen + "/m_Button751Obj"));
		Assert.DoesNotContain("board:", Do("tap " + Screen + " OnRoboAButton", "tap " + Screen + " OnRoboBButton"));
	}
}
