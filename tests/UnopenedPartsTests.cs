// Parts that nothing in the game's code opens: the lock boards ShikakeSuji3Board, ShikakeSuji4Board
// and ShikakeMoji4Board, the drag version of screen 940 (Screen940old), TamaPuzzleButton,
// ToriNekoButton and ScreenOnBack, each placed in the scene with `add` and `set`.
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UnopenedPartsTests : GameTest
{
	/// <summary>
	/// Paths where the tests place their lock boards; none of these boards is opened by the game's
	/// own flow.
	/// </summary>
	const string Suji3 = "Canvas/Boards/Suji3";
	const string Suji4 = "Canvas/Boards/Suji4";
	const string Moji4 = "Canvas/Boards/Moji4";
	/// <summary>
	/// The clone that PanelWall creates for screen 940 once Open940old has pointed its prefab field
	/// at the Screen940old template.
	/// </summary>
	const string Screen940 = "PanelWalls/PanelWall/PanelWallCanvas/Screen940old(Clone)";

	/// <summary>
	/// Starts the game at the given size and goes from the title into play, as the start tests do.
	/// </summary>
	void NewGame(int width = 1080, int height = 1920)
	{
		Start(width, height);
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");
	}

	/// <summary>Places a lock board under the boards' parent with its inspector values.</summary>
	void AddBoard(string path, string cls, string code, int eventNo, string more = null)
	{
		// Adds the component and sets its answer code and unlock event number. Any extra set
		// commands are passed in "more", separated by ";".
		Do("add " + path + " " + cls, "set " + path + " m_SeikaiAngo " + code, "set " + path + " m_UnlockEventNo " + eventNo);
		if (more != null) Do(more.Split(';'));
		// The wait comes after every value is set, so the board's first frames see the configured
		// values rather than its defaults.
		Do("wait 0.1");
	}

	static string Text(string path) => Host.FindAny(path).GetComponent<Text>().text;
	/// <summary>
	/// An open lock board hides the in-game menu button, and closing or solving it shows the button
	/// again.
	/// </summary>
	static bool MenuShown => Host.FindAny("Canvas/Game/Menu/MenuButton").activeSelf;

	[Fact]
	public void Suji3BoardOpensWithItsCodeAndMovesToItsScreen()
	{
		NewGame();
		// With the stored digits 6 8 2, one tap on the third button makes them 6 8 3, which
		// matches the code "683".
		ApplicationController.shikakeSuji3Pass = new[] { 6, 8, 2 };
		AddBoard(Suji3, "ShikakeSuji3Board", "683", 6, $"set {Suji3} m_OnSeikaiScreen true;set {Suji3} m_SeikaiScreen 411");
		Assert.False(MenuShown);
		Assert.Equal("2", Text(Suji3 + "/m_ButtonText2"));

		// Each digit tap plays the button sound.
		Assert.Contains("sounds: m_ButtonTapSound", Do("tap " + Suji3 + " OnButton3"));
		var output = Do("tap " + Suji3 + " OnOKButton");
		// The unlock sets event 6, the seventh character of the events string, and moves to screen
		// 411.
		Assert.Contains("events: 0000001000", output);
		Assert.Contains("sounds: m_UnlockKeySound", output);
		Assert.Contains("screen: play 411 (PanelWalls/PanelWall/PanelWallCanvas/Screen411(Clone))", output);
		Assert.DoesNotContain("board:", output);
		Assert.True(MenuShown);
	}

	[Fact]
	public void Suji3WrongCodeLocksAndTheWrappedDigitsAreKeptForTheNextBoard()
	{
		NewGame();
		// Digits 9 0 0: the first button wraps 9 to 0 and the second raises 0 to 1, giving 0 1 0,
		// which does not match 683.
		ApplicationController.shikakeSuji3Pass = new[] { 9, 0, 0 };
		AddBoard(Suji3, "ShikakeSuji3Board", "683", 6);
		Do("tap " + Suji3 + " OnButton1", "tap " + Suji3 + " OnButton2");
		Assert.Equal("0", Text(Suji3 + "/m_ButtonText0"));

		// A wrong code plays the lock sound, keeps the board open and sets no event.
		var wrong = Do("tap " + Suji3 + " OnOKButton");
		Assert.Contains("sounds: m_LockKeySound", wrong);
		Assert.Contains("board: " + Suji3, wrong);
		Assert.Contains("events: 0000000000", wrong);

		var closed = Do("tap " + Suji3 + " OnCloseButton");
		Assert.DoesNotContain("board:", closed);
		Assert.True(MenuShown);
		// The digits the player left are written back to the shared array when the board closes.
		Assert.Equal(new[] { 0, 1, 0 }, ApplicationController.shikakeSuji3Pass);

		// A second board reads that array, so its second digit starts at 1.
		AddBoard(Suji3 + "Again", "ShikakeSuji3Board", "683", 6);
		Assert.Equal("1", Text(Suji3 + "Again/m_ButtonText1"));
	}

	[Fact]
	public void Suji4BoardDeletesItsItemStaysOnTheScreenAndLaterBoardsIgnoreTaps()
	{
		// The 1536 by 2048 size also checks the board's background position on a 3:4 screen: 105.
		NewGame(1536, 2048);
		ApplicationController.itemInfo[Const.Item.FUSE] = Const.ItemInfo.GET_ITEM;
		ApplicationController.shikakeSuji4Pass = new[] { 2, 5, 0, 5 };
		// With m_OnDeleteItem the unlock also changes the state of item 5, whose state was set
		// beforehand.
		AddBoard(Suji4, "ShikakeSuji4Board", "2506", 15, $"set {Suji4} m_OnDeleteItem true;set {Suji4} m_DeleteItemNo 5");
		Assert.Equal(105f, Host.FindAny(Suji4 + "/m_BGObj").transform.localPosition.y);

		// Digits 2 5 0 5 become 2 5 0 6 and match the code "2506", setting event 15.
		Do("tap " + Suji4 + " OnButton4");
		var output = Do("tap " + Suji4 + " OnOKButton");
		Assert.Contains("events: 0000000000000001000", output);
		Assert.Contains("items: 00000900000000000000", output);
		// Without m_OnSeikaiScreen the unlock closes the board and stays on screen 100.
		Assert.Contains("screen: play 100 (", output);
		Assert.DoesNotContain("board:", output);
		Assert.Equal(new[] { 2, 5, 0, 6 }, ApplicationController.shikakeSuji4Pass);

		// Once event 15 is set, a new board with the same event ignores taps: no sound plays and
		// its first digit stays 2.
		AddBoard(Suji4 + "Again", "ShikakeSuji4Board", "2506", 15);
		var ignored = Do("tap " + Suji4 + "Again OnButton1", "tap " + Suji4 + "Again OnOKButton");
		Assert.DoesNotContain("sounds:", ignored);
		Assert.Equal("2", Text(Suji4 + "Again/m_ButtonText0"));
	}

	[Fact]
	public void Suji3AndSuji4CodesMayStartWithZero()
	{
		NewGame();
		// The code "12" is matched by the digits 0 1 2, and "506" by 0 5 0 6, so a code that
		// starts with zero works with fewer written digits.
		ApplicationController.shikakeSuji3Pass = new[] { 0, 1, 1 };
		AddBoard(Suji3, "ShikakeSuji3Board", "12", 6);
		Do("tap " + Suji3 + " OnButton3");
		Assert.Contains("events: 0000001000", Do("tap " + Suji3 + " OnOKButton"));

		ApplicationController.shikakeSuji4Pass = new[] { 0, 5, 0, 5 };
		AddBoard(Suji4, "ShikakeSuji4Board", "506", 15);
		Do("tap " + Suji4 + " OnButton4");
		var output = Do("tap " + Suji4 + " OnOKButton");
		Assert.Contains("events: 0000001000000001000", output);
		Assert.DoesNotContain("board:", output);
	}

	[Fact]
	public void Moji4BoardCommitsALetterOnReleaseAndOpensWithTheRightWord()
	{
		NewGame();
		// The stored letters "LCFG" differ from "LCFH" only in the fourth letter.
		ApplicationController.shikakeMoji4Pass = "LCFG";
		AddBoard(Moji4, "ShikakeMoji4Board", "LCFH", 19, $"set {Moji4} m_OnSeikaiScreen true;set {Moji4} m_SeikaiScreen 936");
		Assert.False(MenuShown);

		// While the button is held, the letter still shows G and the button shows its on sprite.
		Do("tap " + Moji4 + " OnUpButton4");
		Assert.Equal("G", Text(Moji4 + "/m_ButtonTextObj3"));
		Assert.Equal("m_ButtonOnSprite", Host.FindAny(Moji4 + "/m_ButtonImage3").GetComponent<Image>().sprite.name);
		// Releasing the mouse commits the step to H and switches back to the off sprite.
		Do("mouse up");
		Assert.Equal("H", Text(Moji4 + "/m_ButtonTextObj3"));
		Assert.Equal("m_ButtonOffSprite", Host.FindAny(Moji4 + "/m_ButtonImage3").GetComponent<Image>().sprite.name);

		var output = Do("tap " + Moji4 + " OnOKButton");
		// The unlock sets event 19, the twentieth character, and moves to screen 936.
		Assert.Contains("events: 0000000000000000000100", output);
		Assert.Contains("sounds: m_UnlockKeySound", output);
		Assert.Contains("screen: play 936", output);
		Assert.True(MenuShown);
		// The solved word is written back to the shared string.
		Assert.Equal("LCFH", ApplicationController.shikakeMoji4Pass);
	}

	[Fact]
	public void Moji4LettersWrapAWrongWordLocksAndTheLettersAreKept()
	{
		NewGame();
		ApplicationController.shikakeMoji4Pass = "AZAA";
		AddBoard(Moji4, "ShikakeMoji4Board", "LCFH", 19);
		// Down on the first letter wraps A to Z, and up on the second wraps Z to A.
		Do("tap " + Moji4 + " OnDownButton1", "mouse up", "tap " + Moji4 + " OnUpButton2", "mouse up");
		Assert.Equal("Z", Text(Moji4 + "/m_ButtonTextObj0"));
		Assert.Equal("A", Text(Moji4 + "/m_ButtonTextObj1"));

		var wrong = Do("tap " + Moji4 + " OnOKButton");
		Assert.Contains("sounds: m_LockKeySound", wrong);
		Assert.Contains("events: 0000000000000000000000", wrong);
		Do("tap " + Moji4 + " OnCloseButton");
		// Closing removes the board object while the changed letters "ZAAA" are kept.
		Assert.Null(Host.FindAny(Moji4));
		Assert.Equal("ZAAA", ApplicationController.shikakeMoji4Pass);
	}

	/// <summary>The old drag version set up as screen 940's prefab, then shown.</summary>
	void Open940old(bool shikake21)
	{
		NewGame();
		// The old drag screen is built on a template object and set as PanelWall's prefab for 940,
		// so opening screen 940 clones it.
		Do("add Templates/Screen940old Screen940old", "set PanelWalls/PanelWall m_Screen940Prefab Templates/Screen940old");
		// The order of the circles only counts once SHIKAKE21 is on.
		if (shikake21) ApplicationController.eventInfo[Const.Event.SHIKAKE21] = Const.EventInfo.ON;
		Do("tap PanelWalls/PanelWall OnScreenButton 940");
	}

	/// <summary>The finger goes down on the first circle (the event system's pointer down, then the press as Input sees it).</summary>
	void Press(int circle) => Do("tap " + Screen940 + " OnPointerDown" + circle, "mouse down");

	void Enter(params int[] circles)
	{
		// Enter events reach a circle as the finger passes over it while pressed.
		foreach (var circle in circles) Do("tap " + Screen940 + " OnPointerEnter" + circle);
	}

	/// <summary>
	/// Presses on the first circle, passes through the rest and releases, returning the output of
	/// the release.
	/// </summary>
	string Drag(params int[] circles)
	{
		Press(circles[0]);
		// The range syntax drops the first circle, which Press already used.
		Enter(circles[1..]);
		return Do("mouse up");
	}

	/// <summary>
	/// Circle arguments count from 1 while the child objects count from 0: circle 6 lights
	/// m_OnCircleObj5.
	/// </summary>
	static bool Shown(string child) => Host.FindAny(Screen940 + "/" + child).activeSelf;

	[Fact]
	public void Screen940oldDraggingThroughTheCirclesInOrderUnlocksOnRelease()
	{
		Open940old(shikake21: true);
		Press(6);
		Enter(1);
		Assert.True(Shown("m_OnCircleObj5") && Shown("m_OnCircleObj0"));
		// After two circles the first connecting line is shown.
		Assert.True(Shown("m_LineObj1"));

		Enter(2, 3, 7, 8, 9, 10, 4, 5);
		var output = Do("mouse up");
		// The test set SHIKAKE21 as event 21; a correct release also sets event 22 and shows
		// m_Image940a.
		Assert.Contains("events: 0000000000000000000001100", output);
		Assert.Contains("sounds: m_UnlockKeySound", output);
		Assert.True(Shown("m_Image940a"));
		// The lit circles and lines are cleared after the release.
		Assert.False(Shown("m_OnCircleObj5") || Shown("m_LineObj1"));
	}

	[Fact]
	public void Screen940oldIgnoresTheOrderBeforeShikake21AndResetsAWrongDrag()
	{
		Open940old(shikake21: false);
		// Before SHIKAKE21 even the right order unlocks nothing, and the release clears the
		// circles.
		var early = Drag(6, 1, 2, 3, 7, 8, 9, 10, 4, 5);
		Assert.Contains("events: 0000000000000000000000000", early);
		Assert.False(Shown("m_Image940a") || Shown("m_OnCircleObj5"));

		ApplicationController.eventInfo[Const.Event.SHIKAKE21] = Const.EventInfo.ON;
		// An enter without a press first lights no circle.
		Do("tap " + Screen940 + " OnPointerEnter3");
		Assert.False(Shown("m_OnCircleObj2"));
		// A wrong order only has event 21, which the test set itself, plays no sound and leaves
		// every circle off.
		var wrong = Drag(1, 6, 2, 3, 7, 8, 9, 10, 4, 5);
		Assert.Contains("events: 0000000000000000000001000", wrong);
		Assert.DoesNotContain("sounds:", wrong);
		Assert.False(Shown("m_OnCircleObj0") || Shown("m_Image940a"));
	}

	class ToriNekoScreen : MonoBehaviour
	{
		/// <summary>
		/// Records the number that ToriNekoButton forwards; it is -1 until a call arrives, and it
		/// is static so the test can read it without finding the component.
		/// </summary>
		public static int s_ButtonNo = -1;
		void OnToriNekoButton(int no) => s_ButtonNo = no;
	}

	[Fact]
	public void TamaPuzzleAndToriNekoButtonsForwardTheirTap()
	{
		NewGame();
		// The puzzle button is added to the template of screen 261, so the clone made on opening
		// has it, with button number 2 and the screen template as the receiver.
		Do("add Templates/Screen261/PuzzleButton TamaPuzzleButton", "set Templates/Screen261/PuzzleButton m_ButtonNo 2",
			"set Templates/Screen261/PuzzleButton m_SendObj Templates/Screen261");
		// SHIKAKE15 is set before the screen opens, and this button tap then leads to screen 262.
		ApplicationController.eventInfo[Const.Event.SHIKAKE15] = Const.EventInfo.ON;
		Do("tap PanelWalls/PanelWall OnScreenButton 261");
		var output = Do("tap PanelWalls/PanelWall/PanelWallCanvas/Screen261(Clone)/PuzzleButton OnPuzzleButton");
		Assert.Contains("screen: play 262", output);

		const string Tori = "PanelWalls/PanelWall/PanelWallCanvas/Screen262(Clone)/Tori";
		Do("add " + Tori + " ToriNekoButton", "set " + Tori + " m_ButtonNo 3");
		// The receiver is added to the 262 clone, so the forwarded tap reaches ToriNekoScreen.
		Host.FindAny("PanelWalls/PanelWall/PanelWallCanvas/Screen262(Clone)").AddComponent<ToriNekoScreen>();
		Do("tap " + Tori + " OnToriNekoButton");
		Assert.Equal(3, ToriNekoScreen.s_ButtonNo);
	}

	[Fact]
	public void ScreenOnBackRemovesTheOverlayAndLeavesTheScreenBelow()
	{
		NewGame();
		// The back component is added to the template before screen 100 opens, so the Zoom clone
		// carries it.
		Do("add Templates/Screen100/Zoom ScreenOnBack", "tap PanelWalls/PanelWall OnScreenButton 100");
		const string Zoom = "PanelWalls/PanelWall/PanelWallCanvas/Screen100(Clone)/Zoom";
		Assert.NotNull(Host.FindAny(Zoom));

		// The back button destroys only the Zoom overlay, and screen 100 stays shown.
		var output = Do("tap " + Zoom + " OnBackButton");
		Assert.Null(Host.FindAny(Zoom));
		Assert.Contains("screen: play 100 (PanelWalls/PanelWall/PanelWallCanvas/Screen100(Clone))", output);
	}
}
