// Taking items into the item frame and using them from it.
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the game through text commands and checks the results. Each test starts a new game from
/// the title, moves the wall to screens, taps item buttons and slots, then reads the status text
/// that Do returns, PlayerPrefs and the active state of scene objects. Item components are added to
/// a screen's template and set before Go shows that screen, so the clone it builds carries them. In
/// the frame line each of the six slots shows its sprite, "-" when empty, with "*" after the
/// selected item.
/// </summary>
public class ItemTests : GameTest
{
	/// <summary>
	/// Path under which the clone of the current screen is found.
	/// </summary>
	const string Wall = "PanelWalls/PanelWall/PanelWallCanvas/";
	const string Zoom = "Canvas/Boards/ZoomItemBoard(Clone)";
	/// <summary>
	/// Taps OnKeyButton on the Screen115 clone itself, which is how these tests take the key.
	/// </summary>
	const string TakeKey = "tap " + Wall + "Screen115(Clone) OnKeyButton";

	/// <summary>
	/// Going to another screen and back, as in Go(100), Go(120), builds the clone again, which lets
	/// tests check what a screen keeps across visits.
	/// </summary>
	static string Go(int screen) => "tap PanelWalls/PanelWall OnScreenButton " + screen;
	/// <summary>
	/// Tests count slots from 1 but the button takes a zero-based index, so Slot(1) sends 0.
	/// </summary>
	static string Slot(int n) => "tap Canvas/Game/Item OnItemButton " + (n - 1);

	void NewGame()
	{
		Start();
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");
	}

	/// <summary>Places a GetItemButton for the item on the screen (as the editor would), shows the screen and taps it.</summary>
	string Take(int screen, int item)
	{
		string button = "Templates/Screen" + screen + "/GetItem" + item;
		// The add and set commands must come before Go, because the clone is built from the
		// template at that point. For example, Take(120, 5) adds Templates/Screen120/GetItem5 and
		// then taps Screen120(Clone)/GetItem5, and only the output of that tap is returned.
		Do("add " + button + " GetItemButton", "set " + button + " m_ItemNo " + item, Go(screen));
		return Do("tap " + Wall + "Screen" + screen + "(Clone)/GetItem" + item + " OnGetItemButton");
	}

	// ---- Taking items ----

	[Fact]
	public void TakingTheKeyOnScreen115PutsItInSlot1()
	{
		NewGame();
		// The digit for the key goes from 0 to 1 and the key's sprite fills the first free slot.
		var taken = Do(Go(115), TakeKey);
		Assert.Contains("items: 00010000000000000000", taken);
		Assert.Contains("frame: m_ItemSprite3 - - - - -", taken);
		Assert.Contains("sounds: m_GetItemSound", taken);
		Assert.Equal(Const.Item.KEY_ROYA, PlayerPrefs.GetInt("Item1"));
		// Once the key is taken, its picture on the screen is hidden.
		Assert.False(Host.FindAny(Wall + "Screen115(Clone)/m_KeyObj").activeSelf);

		// A second tap plays no sound, so the key cannot be taken twice.
		Assert.DoesNotContain("sounds:", Do(TakeKey));
	}

	[Fact]
	public void AGetItemButtonNeedingAnItemWaitsForItsSelectionThenUsesItUpAndSetsItsEvent()
	{
		NewGame();
		Do(Go(115), TakeKey);
		const string box = "Templates/Screen120/Box";
		// The box gives item 5 only for item 3 (the key taken on 115), and it sets event 7 when it
		// does.
		Do("add " + box + " GetItemButton", "set " + box + " m_ItemNo 5", "set " + box + " m_OnUseItem true",
			"set " + box + " m_UseItemNo 3", "set " + box + " m_OnEvent true", "set " + box + " m_EventNo 7", Go(120));

		// With nothing selected the tap is refused: items are unchanged and no sound plays.
		var refused = Do("tap " + Wall + "Screen120(Clone)/Box OnGetItemButton");
		Assert.Contains("items: 00010000000000000000", refused);
		Assert.DoesNotContain("sounds:", refused);

		Do(Slot(1));
		var taken = Do("tap " + Wall + "Screen120(Clone)/Box OnGetItemButton");
		// The used key's digit becomes 9 and its slot is left empty rather than closed up. The
		// box's item 5 goes to the next free slot, the second one.
		Assert.Contains("items: 00090100000000000000", taken);
		Assert.Contains("events: 0010000100000000000000000000000000000000", taken);
		Assert.Contains("frame: - m_ItemSprite5 - - - -", taken);
		Assert.Contains("sounds: m_GetItemSound", taken);

		Do(Go(100), Go(120));
		// The box picture stays hidden after coming back, so the taking is remembered.
		Assert.False(Host.FindAny(Wall + "Screen120(Clone)/Box/ItemImage").activeSelf);
	}

	[Fact]
	public void ScreenGetItemAndAutoDispItemImageShowTheTakenPictureAfterComingBack()
	{
		NewGame();
		const string shelf = "Templates/Screen120/Shelf", valve = "Templates/Screen120/Valve";
		// Until item 6 is taken the shelf shows m_BeforeImage, and the valve object with
		// AutoDispItemImage for the same item is visible.
		Do("add " + shelf + " ScreenGetItem", "set " + shelf + " m_ItemNo 6",
			"set " + shelf + " m_BeforeImage shelf-full", "set " + shelf + " m_AfterImage shelf-empty",
			"add " + valve + " AutoDispItemImage", "set " + valve + " m_ItemNo 6", Go(120));
		RawImage Picture() => Host.FindAny(Wall + "Screen120(Clone)/Shelf").GetComponent<ScreenGetItem>().m_ScreenImage;
		Assert.Equal("shelf-full", Picture().texture.name);
		Assert.True(Host.FindAny(Wall + "Screen120(Clone)/Valve").activeSelf);

		var taken = Do("tap " + Wall + "Screen120(Clone)/Shelf OnGetItemButton");
		Assert.Contains("items: 00000010000000000000", taken);
		Assert.Contains("frame: m_ItemSprite6 - - - - -", taken);
		Assert.Equal("shelf-empty", Picture().texture.name);
		// Tapping the emptied shelf again does nothing audible.
		Assert.DoesNotContain("sounds:", Do("tap " + Wall + "Screen120(Clone)/Shelf OnGetItemButton"));

		Do(Go(100), Go(120));
		Assert.Equal("shelf-empty", Picture().texture.name);
		// After a revisit the valve is hidden because item 6 is now held.
		Assert.False(Host.FindAny(Wall + "Screen120(Clone)/Valve").activeSelf);
	}

	// ---- Using items ----

	[Fact]
	public void TappingSlot1SelectsTheKeyAgainZoomsItAndClosingGivesItBackWithNothingSelected()
	{
		NewGame();
		Do(Go(115), TakeKey);
		Take(120, Const.Item.FUSE);
		var selected = Do(Slot(1));
		// Selecting raises the key's digit from 1 to 2 and marks its slot with "*".
		Assert.Contains("items: 00020100000000000000", selected);
		Assert.Contains("frame: m_ItemSprite3* m_ItemSprite5 - - - -", selected);

		// Tapping the already selected slot opens the zoom board. The digit becomes 4 and the menu
		// button is hidden while the board is open.
		var zoomed = Do(Slot(1));
		Assert.Contains("board: " + Zoom, zoomed);
		Assert.Contains("items: 00040100000000000000", zoomed);
		Assert.Equal("m_ItemSprite3", Host.FindAny(Zoom).GetComponent<ZoomItemBoard>().m_ItemImage.sprite.name);
		Assert.False(Host.FindAny("Canvas/Game/Menu/MenuButton").activeSelf);
		// While the board is open, tapping another slot only selects that item (its digit becomes
		// 2). The board stays open.
		Assert.Contains("items: 00040200000000000000", Do(Slot(2)));

		var closed = Do("tap " + Zoom + " OnCloseButton");
		Assert.DoesNotContain("board:", closed);
		// Closing sets the zoomed and selected items back to 1, so nothing stays selected, and the
		// menu button returns.
		Assert.Contains("items: 00010100000000000000", closed);
		Assert.Contains("frame: m_ItemSprite3 m_ItemSprite5 - - - -", closed);
		Assert.True(Host.FindAny("Canvas/Game/Menu/MenuButton").activeSelf);

		// The next tap on slot 2 is a fresh selection, so it marks the item without zooming.
		var again = Do(Slot(2));
		Assert.DoesNotContain("board:", again);
		Assert.Contains("frame: m_ItemSprite3 m_ItemSprite5* - - - -", again);
	}

	[Fact]
	public void ZoomingAnotherItemReplacesTheOpenBoard()
	{
		NewGame();
		Do(Go(115), TakeKey);
		Take(120, Const.Item.FUSE);
		Do(Slot(1), Slot(1), Slot(2));
		var replaced = Do(Slot(2));
		// Exactly one board line: zooming the fuse replaced the key's board instead of stacking a
		// second one.
		Assert.Single(replaced.Split('\n'), l => l.StartsWith("board:"));
		Assert.Contains("items: 00040400000000000000", replaced);
		Assert.Equal("m_ItemSprite5", Host.FindAny(Zoom).GetComponent<ZoomItemBoard>().m_ItemImage.sprite.name);
	}

	[Fact]
	public void ASecondSelectionMovesTheMarkAndAnEmptySlotDoesNothing()
	{
		NewGame();
		Do(Go(115), TakeKey);
		Take(120, Const.Item.FUSE);
		Do(Slot(1));
		var moved = Do(Slot(2));
		Assert.Contains("items: 00010200000000000000", moved);
		Assert.Contains("frame: m_ItemSprite3 m_ItemSprite5* - - - -", moved);

		var empty = Do(Slot(3));
		Assert.Contains("items: 00010200000000000000", empty);
		Assert.DoesNotContain("sounds:", empty);
	}

	[Fact]
	public void TheRightKeyOpensItsDoorAndFreesItsSlotWhileAWrongKeyOnlyRattles()
	{
		NewGame();
		const string door = "Templates/Screen110/Door";
		// The door wants item 3. On success it sets event 1 and moves to screen 111.
		Do("add " + door + " UseKeyButton", "set " + door + " m_ItemKeyNo 3",
			"set " + door + " m_UnlockEventNo 1", "set " + door + " m_UnlockScreenNo 111");
		Do(Go(115), TakeKey);
		Take(120, Const.Item.KEY_KOBEYA);

		// Slot 2 holds the room key from screen 120, which is the wrong key for this door.
		Do(Go(110), Slot(2));
		var wrong = Do("tap " + Wall + "Screen110(Clone)/Door OnUseKeyButton");
		Assert.Contains("sounds: m_LockKeySound", wrong);
		// A wrong key leaves the events unchanged and the screen on 110.
		Assert.Contains("events: 0010000000000000000000000000000000000000", wrong);
		Assert.Contains("screen: play 110", wrong);

		Do(Slot(1));
		var opened = Do("tap " + Wall + "Screen110(Clone)/Door OnUseKeyButton");
		Assert.Contains("sounds: m_UnlockKeySound", opened);
		Assert.Contains("events: 0110000000000000000000000000000000000000", opened);
		// The right key is used up (digit 9) and its slot is freed.
		Assert.Contains("items: 00091000000000000000", opened);
		Assert.Contains("frame: - m_ItemSprite4 - - - -", opened);
		Assert.Contains("screen: play 111", opened);

		// The next item taken fills the freed first slot, ahead of the empty slots after the room
		// key.
		Assert.Contains("frame: m_ItemSprite5 m_ItemSprite4 - - - -", Take(120, Const.Item.FUSE));
	}

	[Fact]
	public void TheZoomedBlockAndTheSelectedPotionCombineIntoTheLastKey()
	{
		NewGame();
		Take(120, Const.Item.BLOCK_LASTKEY);
		Take(120, Const.Item.AYASHI_KUSURI);
		// The first tap selects the block and the second one zooms it.
		Do(Slot(1), Slot(1));
		var alone = Do("tap " + Zoom + " OnCombineButton");
		Assert.Contains("board: " + Zoom, alone);
		// With no second item selected, combining leaves the board open and the items as they
		// were: the block at 4, the potion at 1.
		Assert.Contains("items: 00000000014000000000", alone);

		Do(Slot(2));
		var combined = Do("tap " + Zoom + " OnCombineButton");
		Assert.DoesNotContain("board:", combined);
		// Both parts become 9 and item 0 is added in slot 1. The board closes and the menu button
		// comes back.
		Assert.Contains("items: 10000000099000000000", combined);
		Assert.Contains("frame: m_ItemSprite0 - - - - -", combined);
		Assert.Contains("m_GetItemSound", combined);
		Assert.True(Host.FindAny("Canvas/Game/Menu/MenuButton").activeSelf);
	}

	[Fact]
	public void CheesePutOnScreen112ComesBackAsTheSecondCheeseInItsSlotAndIsPutAgainOn910()
	{
		NewGame();
		Do(Go(115), TakeKey);
		Take(120, Const.Item.CHEESE1);
		Do(Go(910));
		// With nothing selected, tapping the plate leaves the items as they were.
		Assert.Contains("items: 01010000000000000000", Do("tap " + Wall + "Screen910(Clone) OnSaraButton"));

		Do(Go(112), Slot(2));
		var put = Do("tap " + Wall + "Screen112(Clone) OnSaraButton");
		// Putting the cheese on 112 marks it 3 and gives item 2, the second cheese, into the same
		// slot. No get sound is played for it.
		Assert.Contains("items: 03110000000000000000", put);
		Assert.Contains("frame: m_ItemSprite3 m_ItemSprite2 - - - -", put);
		Assert.DoesNotContain("m_GetItemSound", put);
		Do(Go(110), Go(112));
		Assert.True(Host.FindAny(Wall + "Screen112(Clone)/m_CheeseObj").activeSelf);

		Do(Go(910), Slot(2));
		var again = Do("tap " + Wall + "Screen910(Clone) OnSaraButton");
		// The second cheese is put on 910 too, which empties its slot and shows the cheese on that
		// plate.
		Assert.Contains("items: 03310000000000000000", again);
		Assert.Contains("frame: m_ItemSprite3 - - - - -", again);
		Assert.True(Host.FindAny(Wall + "Screen910(Clone)/m_CheeseObj").activeSelf);
	}

	[Fact]
	public void TheUsbTakenOnSightOn934IsUsedUpOnlyWhenSelectedOn620()
	{
		NewGame();
		var seen = Do(Go(934));
		// Just showing screen 934 takes item 8, with no tap needed.
		Assert.Contains("items: 00000000100000000000", seen);
		Assert.Contains("frame: m_ItemSprite8 - - - - -", seen);

		Do(Go(620));
		// Without the USB stick selected, the tap changes neither the items nor the picture.
		var refused = Do("tap " + Wall + "Screen620(Clone) OnSetUSBButton");
		Assert.Contains("items: 00000000100000000000", refused);
		Assert.False(Host.FindAny(Wall + "Screen620(Clone)/m_Image620aObj").activeSelf);

		Do(Slot(1));
		var used = Do("tap " + Wall + "Screen620(Clone) OnSetUSBButton");
		Assert.Contains("sounds: m_PlayPCSound", used);
		// Using the stick sets event 23, marks the item 9 and empties its only slot.
		Assert.Contains("events: 0000000000000000000000010000000000000000", used);
		Assert.Contains("items: 00000000900000000000", used);
		Assert.Contains("frame: - - - - - -", used);
		Assert.True(Host.FindAny(Wall + "Screen620(Clone)/m_Image620aObj").activeSelf);
	}

	[Fact]
	public void AContinuedGameShowsItsItemsInTheirSlotsWithNothingSelectedOrZoomed()
	{
		NewGame();
		Do(Go(115), TakeKey);
		Take(120, Const.Item.FUSE);
		Take(120, Const.Item.BARUBU);
		const string box = "Templates/Screen100/Box";
		// The box on screen 100 uses the key and gives item 7. This empties slot 1 and leaves
		// items in slots 2 to 4.
		Do("add " + box + " GetItemButton", "set " + box + " m_ItemNo 7", "set " + box + " m_OnUseItem true", "set " + box + " m_UseItemNo 3",
			Go(100), Slot(1), "tap " + Wall + "Screen100(Clone)/Box OnGetItemButton");
		Assert.Contains("frame: - m_ItemSprite5 m_ItemSprite6 m_ItemSprite7 - -", Now());
		// The fuse is left zoomed before the restart.
		Do(Slot(2), Slot(2));

		Restart();
		var resumed = Do("tap Canvas/TitleButton/LoadButton OnLoadGameButton", "wait 3");
		// After loading, the zoomed fuse is back at 1 with no "*", and every item keeps its slot,
		// gap included.
		Assert.Contains("items: 00090111000000000000", resumed);
		Assert.Contains("frame: - m_ItemSprite5 m_ItemSprite6 m_ItemSprite7 - -", resumed);
	}
}
