// The mouse behind the doors of screens 112 and 910, the automatic doors, and the close-up boards.
using Example;
using UnityEngine;
using Xunit;

public class CloseUpTests : GameTest
{
	/// <summary>
	/// Screens are built under this canvas as clones named ScreenNNN(Clone).
	/// </summary>
	const string Wall = "PanelWalls/PanelWall/PanelWallCanvas/";
	const string Boards = "Canvas/Boards/";

	/// <summary>
	/// The size lets a test pick another aspect, such as 1536 by 2048 for 3:4 below; debug picks
	/// the debug build.
	/// </summary>
	void NewGame(int width = 1080, int height = 1920, bool debug = false)
	{
		Start(width, height, debug);
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");
	}

	static bool Shown(string path) => Host.FindAny(path).activeInHierarchy;

	/// <summary>
	/// Reads the button's own active flag, so the state of its parents does not change the answer.
	/// </summary>
	static bool MenuButtonShown() => Host.FindAny("Canvas/Game/Menu/MenuButton").activeSelf;

	/// <summary>
	/// Sends one tap to the door of the named screen's clone and returns what it printed.
	/// </summary>
	string Knock(string screen) => Do($"tap {Wall}{screen}(Clone) OnDoorButton");

	[Fact]
	public void TheMouseTakesTheCheeseOffThePlateAndLeavesTheKeyBehindItsDoor()
	{
		NewGame();
		// Jumps to 112, gives item 1 and selects it in item slot 0, so the plate tap uses it.
		Do("tap PanelWalls/PanelWall OnScreenButton 112", "tap GameController GetItem 1", "tap Canvas/Game/Item OnItemButton 0");
		var put = Do($"tap {Wall}Screen112(Clone) OnSaraButton");
		// Once the plate takes the cheese, the item line reads 031.
		Assert.Contains("items: 031", put);
		Assert.Contains("frame: m_ItemSprite2 -", put);
		Assert.True(Shown(Wall + "Screen112(Clone)/m_CheeseObj"));

		// The first two knocks print no screen change. The third plays the knock sound and moves
		// to 113.
		Knock("Screen112");
		Knock("Screen112");
		var knocked = Knock("Screen112");
		Assert.Contains("sounds: m_KnockDoorSound", knocked);
		Assert.Contains("screen: play 113", knocked);
		// Half a second into the scene, the menu button is hidden.
		Do("wait 0.5");
		Assert.False(MenuButtonShown());

		// After 7.5 seconds screen 114 shows, with the door closing. Three seconds more lead to
		// 115, where the events line has index 2 on.
		var carried = Do("wait 7.5");
		Assert.Contains("screen: play 114", carried);
		Assert.Contains("sounds: m_CloseNezumiDoorSound", carried);
		var key = Do("wait 3");
		Assert.Contains("screen: play 115", key);
		Assert.Contains("events: 001", key);

		// The back button returns to 110 with the item line at 0911. It plays the pick-up sound
		// and shows the menu again.
		var back = Do($"tap {Wall}Screen115(Clone) OnBackButton");
		Assert.Contains("screen: play 110", back);
		Assert.Contains("items: 0911", back);
		Assert.Contains("sounds: m_GetItemSound", back);
		Assert.True(MenuButtonShown());
	}

	[Fact]
	public void WithoutCheeseTheMouseLooksAtTheEmptyPlateAndTheDoorClosesAgain()
	{
		NewGame();
		Do("tap PanelWalls/PanelWall OnScreenButton 112");
		// After two knocks the second knock picture shows, the third does not yet, and the back
		// button stays.
		Knock("Screen112");
		Knock("Screen112");
		Assert.True(Shown(Wall + "Screen112(Clone)/m_KnockImage2Obj"));
		Assert.False(Shown(Wall + "Screen112(Clone)/m_KnockImage3Obj"));
		Assert.True(Shown(Wall + "Screen112(Clone)/m_BackButtonObj"));
		// The third knock, sent directly, shows the third picture and hides the back button. About
		// 1.5 seconds later the game is on 113.
		GameObject.Find(Wall + "Screen112(Clone)").SendMessage("OnDoorButton");
		Assert.True(Shown(Wall + "Screen112(Clone)/m_KnockImage3Obj"));
		Assert.False(Shown(Wall + "Screen112(Clone)/m_BackButtonObj"));
		Assert.Contains("screen: play 113", Do("wait 1.5"));
		Assert.False(MenuButtonShown());

		// Two more seconds bring back a fresh 112, with the door closed and no cheese on the
		// plate.
		var closed = Do("wait 2");
		Assert.Contains("screen: play 112", closed);
		Assert.Contains("sounds: m_CloseNezumiDoorSound", closed);
		Assert.True(MenuButtonShown());
		Assert.True(Shown(Wall + "Screen112(Clone)/m_BackButtonObj"));
		Assert.False(Shown(Wall + "Screen112(Clone)/m_CheeseObj"));

		// The count starts again on the new screen: two knocks do not open the door.
		Knock("Screen112");
		Assert.Contains("screen: play 112", Knock("Screen112"));
	}

	[Fact]
	public void ThePlateWithoutCheeseShowsItsUndersideOnceSwitchingShikake4AndTheOpenedDoorNoLongerAnswers()
	{
		NewGame();
		Do("tap PanelWalls/PanelWall OnScreenButton 112");
		// With no cheese held, the plate tap opens the underside board and turns on the event at
		// index 4.
		var board = Do($"tap {Wall}Screen112(Clone) OnSaraButton");
		Assert.Contains("board: " + Boards + "SaraNoUraBoard(Clone)", board);
		Assert.Contains("events: 00001", board);
		// The stored EventInfo string already has '1' at index SHIKAKE4.
		Assert.Equal('1', PlayerPrefs.GetString("EventInfo")[Const.Event.SHIKAKE4]);
		Assert.False(MenuButtonShown());

		var closed = Do($"tap {Boards}SaraNoUraBoard(Clone) OnCloseButton");
		Assert.DoesNotContain("board:", closed);
		Assert.Contains("sounds: m_TapSystemButtonSound", closed);
		Assert.True(MenuButtonShown());

		// SHIKAKE2 is set directly. After that, three knocks and two seconds play no knock sound,
		// and the screen stays on 112.
		ApplicationController.eventInfo[Const.Event.SHIKAKE2] = Const.EventInfo.ON;
		var deaf = Knock("Screen112") + Knock("Screen112") + Knock("Screen112") + Do("wait 2");
		Assert.DoesNotContain("m_KnockDoorSound", deaf);
		Assert.Contains("screen: play 112", Now());
	}

	[Fact]
	public void TheMouseOnScreen910CarriesTheSecondCheeseOffAndLeavesTheMemo()
	{
		NewGame();
		Do("tap PanelWalls/PanelWall OnScreenButton 910", "tap GameController GetItem 2");
		// Item 2 is held but not selected, so the plate tap changes nothing: the item line stays
		// 001 and no board opens.
		var notSelected = Do($"tap {Wall}Screen910(Clone) OnSaraButton");
		Assert.Contains("items: 001", notSelected);
		Assert.DoesNotContain("board:", notSelected);

		// Once the item is selected, the cheese goes on the plate and the item line becomes 003.
		Do("tap Canvas/Game/Item OnItemButton 0", $"tap {Wall}Screen910(Clone) OnSaraButton");
		Assert.True(Shown(Wall + "Screen910(Clone)/m_CheeseObj"));
		Assert.Contains("items: 003", Now());
		Knock("Screen910");
		Knock("Screen910");
		Assert.Contains("screen: play 911", Knock("Screen910"));
		// Eight seconds after the third knock the game is on 912. Three more seconds reach 913,
		// with the event at index 18 on.
		Assert.Contains("screen: play 912", Do("wait 8"));

		var memo = Do("wait 3");
		Assert.Contains("screen: play 913", memo);
		Assert.Contains("events: 000000000000000000100", memo);
		// Tapping the memo hides it. Back then leads to 700, with the item line at 0090000100.
		Do($"tap {Wall}Screen913(Clone) OnMemoButton");
		Assert.False(Shown(Wall + "Screen913(Clone)/m_MemoObj"));
		var back = Do($"tap {Wall}Screen913(Clone) OnBackButton");
		Assert.Contains("screen: play 700", back);
		Assert.Contains("items: 0090000100", back);
		Assert.True(MenuButtonShown());

		// Back on 910 the door no longer answers: three knocks play no knock sound.
		var deaf = Do("tap PanelWalls/PanelWall OnScreenButton 910") + Knock("Screen910") + Knock("Screen910") + Knock("Screen910");
		Assert.DoesNotContain("m_KnockDoorSound", deaf);
	}

	[Fact]
	public void TheDoorOfScreen310OpensOnlyOnceShikake17IsOnAndTheDoorOfScreen920Always()
	{
		NewGame();
		Do("tap PanelWalls/PanelWall OnScreenButton 310");
		// With SHIKAKE17 off, m_Image310aObj is hidden, and a knock plus one second leaves the
		// game on 310.
		Assert.False(Shown(Wall + "Screen310(Clone)/m_Image310aObj"));
		var shut = Knock("Screen310") + Do("wait 1");
		Assert.DoesNotContain("m_AutodoorOpenSound", shut);
		Assert.Contains("screen: play 310", shut);

		// The event is set directly, and 310 is entered again; the new screen shows
		// m_Image310aObj.
		ApplicationController.eventInfo[Const.Event.SHIKAKE17] = Const.EventInfo.ON;
		Do("tap PanelWalls/PanelWall OnScreenButton 310");
		Assert.True(Shown(Wall + "Screen310(Clone)/m_Image310aObj"));
		var opening = Do($"tap {Wall}Screen310(Clone) OnDoorButton", "wait 0.5");
		Assert.Contains("sounds: m_AutodoorOpenSound", opening);
		Assert.Contains("screen: play 700", opening);

		Do("tap PanelWalls/PanelWall OnScreenButton 920");
		// 920 opens with no event set. The move to 500 is looked for in the knock's output
		// together with half a second more.
		var second = Knock("Screen920");
		Assert.Contains("sounds: m_AutodoorOpenSound", second);
		Assert.Contains("screen: play 500", second + Do("wait 0.5"));
	}

	[Fact]
	public void ATapOnAnOpeningDoorIsIgnored()
	{
		NewGame();
		Do("tap PanelWalls/PanelWall OnScreenButton 920");
		var door = GameObject.Find(Wall + "Screen920(Clone)");
		// Two taps in a row are sent directly. The sounds line ends right after a single
		// m_AutodoorOpenSound, so the second tap added no sound.
		door.SendMessage("OnDoorButton");
		door.SendMessage("OnDoorButton");
		var output = Do("wait 2");
		Assert.Contains("sounds: m_AutodoorOpenSound\n", output);
		Assert.Contains("screen: play 500", output);
	}

	[Fact]
	public void TheDoorOfScreen751FlashesWhiteAndLeadsToTheClearScreen()
	{
		NewGame();
		Do("tap PanelWalls/PanelWall OnScreenButton 751");
		Assert.True(Shown(Wall + "Screen751(Clone)/m_BackButtonObj"));
		Assert.False(Shown(Wall + "Screen751(Clone)/m_FlashImageObj"));

		var opened = Knock("Screen751");
		Assert.Contains("sounds: m_AutodoorOpenSound", opened);
		Assert.False(Shown(Wall + "Screen751(Clone)/m_BackButtonObj"));
		// Right after the knock, the two door halves already stand at -200 and 200.
		Assert.Equal(-200f, Host.FindAny(Wall + "Screen751(Clone)/m_Image751aObj").transform.localPosition.x);
		Assert.Equal(200f, Host.FindAny(Wall + "Screen751(Clone)/m_Image751bObj").transform.localPosition.x);
		Assert.True(Shown(Wall + "Screen751(Clone)/m_FlashImageObj"));

		var cleared = Do("wait 3");
		Assert.Contains("screen: clear", cleared);
		// The clear screen reports screen number 760.
		Assert.Equal(760, ApplicationController.nowScreenNo);
	}

	[Fact]
	public void TheMemoCloseUpSwitchesItsEventOnlyWhenConfiguredWith()
	{
		NewGame();
		// The memo board is opened through UIController, with no argument.
		var plain = Do("tap UIController DispZoomMemoBoard");
		Assert.Contains("board: " + Boards + "ZoomMemoBoard(Clone)", plain);
		Assert.Contains("sounds: m_OpenMemoSound", plain);
		Assert.Contains("events: 0000000000000000000000000000000000000000", plain);
		Assert.False(MenuButtonShown());
		Assert.DoesNotContain("board:", Do($"tap {Boards}ZoomMemoBoard(Clone) OnCloseButton"));
		Assert.True(MenuButtonShown());

		// The set commands change the template, so the next board clone switches event 25 on as it
		// opens, and the stored string matches.
		Do("set Templates/ZoomMemoBoard m_OnEvent true", "set Templates/ZoomMemoBoard m_EventNo 25");
		var evented = Do("tap UIController DispZoomMemoBoard");
		Assert.Contains("events: 0000000000000000000000000100000000000000", evented);
		Assert.Equal("0000000000000000000000000100000000000000", PlayerPrefs.GetString("EventInfo"));
	}

	[Fact]
	public void TheBookOnScreen934SwitchesShikake34AndOpensTheBookCloseUp()
	{
		NewGame();
		// The first entry to 934 picks up the item at index 8, with its sound. A later re-entry
		// plays none.
		var usb = Do("tap PanelWalls/PanelWall OnScreenButton 934");
		Assert.Contains("items: 000000001", usb);
		Assert.Contains("sounds: m_GetItemSound", usb);

		var book = Do($"tap {Wall}Screen934(Clone) OnBookButton");
		Assert.Contains("board: " + Boards + "ZoomBookBoard(Clone)", book);
		Assert.Contains("sounds: m_BookTurnPageSound", book);
		Assert.Equal(Const.EventInfo.ON, ApplicationController.eventInfo[Const.Event.SHIKAKE34]);
		// At the default 1080 by 1920, the book board sits at y 50.
		Assert.Equal(50f, Host.FindAny(Boards + "ZoomBookBoard(Clone)").transform.localPosition.y);
		Assert.False(MenuButtonShown());
		Assert.DoesNotContain("board:", Do($"tap {Boards}ZoomBookBoard(Clone) OnCloseButton"));
		Assert.True(MenuButtonShown());

		var again = Do("tap PanelWalls/PanelWall OnScreenButton 100", "tap PanelWalls/PanelWall OnScreenButton 934");
		Assert.DoesNotContain("m_GetItemSound", again);
	}

	[Fact]
	public void OnA34ScreenTheMonitorCloseUpSitsHigherWithALargerBackground()
	{
		// 1536 by 2048 is a 3:4 screen. Here the monitor board sits at y 40, and its background at
		// y 105 with a size of 860 by 850.
		NewGame(1536, 2048);
		Do("tap PanelWalls/PanelWall OnScreenButton 610", $"tap {Wall}Screen610(Clone) OnMonitorHidariButton");
		var board = Host.FindAny(Boards + "ZoomHidariMonitorBoard(Clone)");
		Assert.Equal(40f, board.transform.localPosition.y);
		Assert.Equal(105f, Host.FindAny(Boards + "ZoomHidariMonitorBoard(Clone)/m_BGObj").transform.localPosition.y);
		Assert.Equal(new Vector2(860, 850), Host.FindAny(Boards + "ZoomHidariMonitorBoard(Clone)/m_BGObj").GetComponent<RectTransform>().sizeDelta);
		Assert.False(MenuButtonShown());

		var closed = Do($"tap {Boards}ZoomHidariMonitorBoard(Clone) OnCloseButton");
		Assert.DoesNotContain("board:", closed);
		Assert.True(MenuButtonShown());
	}
}
