// The number locks (412, 263) and the slider, dial, letter and order locks (432, 935, 936, 940).
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests the puzzle locks by tapping their screen buttons and reading the events line of the
/// output. On sets prerequisite events directly in ApplicationController.eventInfo, Taps builds
/// repeated tap commands, and Event picks one digit from the events line. Each lock opens only when
/// its input is right and its prerequisite events are on; then it sets its own event, plays the
/// unlock sound and hides its controls. Otherwise the lock sound plays and the event stays 0.
/// Dials, digits and letters wrap, and keep their values when the player leaves and returns.
/// </summary>
public class LockTests : GameTest
{
	const string Wall = "PanelWalls/PanelWall/PanelWallCanvas/";

	static string Go(int screen) => "tap PanelWalls/PanelWall OnScreenButton " + screen;

	/// <summary>The commands that tap METHOD on the screen's object TIMES times.</summary>
	static string[] Taps(int screen, string method, int times = 1) =>
		Enumerable.Repeat("tap " + Wall + "Screen" + screen + "(Clone) " + method, times).ToArray();

	/// <summary>
	/// Expands the (method, times) pairs in order, so ("OnButton1", 6), ("OnButton2", 8) gives six
	/// taps on button 1, then eight on button 2.
	/// </summary>
	static string[] Taps(int screen, params (string method, int times)[] taps) =>
		taps.SelectMany(t => Taps(screen, t.method, t.times)).ToArray();

	static void On(params int[] events)
	{
		// Writes the flags straight into the game's event table without going through its own
		// events, so it needs a started game.
		foreach (var e in events) ApplicationController.eventInfo[e] = Const.EventInfo.ON;
	}

	static GameObject Part(int screen, string name) => Host.FindAny(Wall + "Screen" + screen + "(Clone)/" + name);

	static string Text(int screen, string name) => Part(screen, name).GetComponent<Text>().text;

	/// <summary>
	/// Returns the character at offset e after the "events: " prefix; for example, e = 0 is the
	/// first digit.
	/// </summary>
	static char Event(string output, int e) => Line(output, "events: ")["events: ".Length + e];

	void NewGame()
	{
		Start();
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");
	}

	// ---- Number locks ----

	[Fact]
	public void Screen412Code683OpensShikake6AfterShikake4And5()
	{
		NewGame();
		On(Const.Event.SHIKAKE4, Const.Event.SHIKAKE5);
		Do(Go(411));
		var output = Do(Taps(412, ("OnButton1", 6), ("OnButton2", 8), ("OnButton3", 3), ("OnOKButton", 1)));
		Assert.Equal('1', Event(output, Const.Event.SHIKAKE6));
		Assert.Contains("sounds: m_UnlockKeySound", output);
		// Digits start at 0 and each tap adds one, so 6, 8 and 3 taps display "6 8 3".
		Assert.Equal("6 8 3", string.Join(" ", Enumerable.Range(0, 3).Select(i => Text(412, "m_ButtonText" + i))));
		Assert.False(Part(412, "m_OKButton").activeSelf);
	}

	[Fact]
	public void Screen412RefusesTheRightCodeUntilShikake4And5AreBothOn()
	{
		NewGame();
		Do(Go(412));
		Do(Taps(412, ("OnButton1", 6), ("OnButton2", 8), ("OnButton3", 3)));

		var neither = Do(Taps(412, "OnOKButton"));
		On(Const.Event.SHIKAKE4);
		var only4 = Do(Taps(412, "OnOKButton"));
		// Clears SHIKAKE4 again so that only SHIKAKE5 is on for the third try.
		ApplicationController.eventInfo[Const.Event.SHIKAKE4] = Const.EventInfo.OFF;
		On(Const.Event.SHIKAKE5);
		var only5 = Do(Taps(412, "OnOKButton"));
		foreach (var refused in new[] { neither, only4, only5 })
		{
			// The newline after the sound name checks that the lock sound is the only sound in
			// that tap.
			Assert.Contains("sounds: m_LockKeySound\n", refused);
			Assert.Equal('0', Event(refused, Const.Event.SHIKAKE6));
		}

		On(Const.Event.SHIKAKE4);
		// The digits entered before are still set, so one more OK opens the lock once both events
		// are on.
		Assert.Equal('1', Event(Do(Taps(412, "OnOKButton")), Const.Event.SHIKAKE6));
	}

	[Fact]
	public void Screen263Code2506OpensShikake15()
	{
		NewGame();
		var shown = Do(Go(261));
		// Going to 261 shows screen 263.
		Assert.Contains("screen: play 263", shown);
		// Button 3 is not tapped, so its digit stays 0 and the code reads 2 5 0 6.
		var output = Do(Taps(263, ("OnButton1", 2), ("OnButton2", 5), ("OnButton4", 6), ("OnOKButton", 1)));
		Assert.Equal('1', Event(output, Const.Event.SHIKAKE15));
		Assert.Contains("sounds: m_UnlockKeySound", output);
		Assert.False(Part(263, "m_OKButton").activeSelf);
	}

	[Fact]
	public void AWrongCodePlaysTheLockSoundAndDigitsWrapAfterNineAndStayWhenYouLeave()
	{
		NewGame();
		Do(Go(263));
		var tap = Do(Taps(263, "OnButton1"));
		Assert.Contains("sounds: m_ButtonTapSound\n", tap);
		var wrong = Do(Taps(263, "OnOKButton"));
		Assert.Contains("sounds: m_LockKeySound\n", wrong);
		Assert.Equal('0', Event(wrong, Const.Event.SHIKAKE15));

		// Ten more taps move digit 1 from 1 back to 1, since it wraps after 9. Nine taps take
		// digit 3 to 9.
		Do(Taps(263, ("OnButton1", 10), ("OnButton3", 9)));
		Assert.Equal("1", Text(263, "m_ButtonText0"));
		Do(Go(260), Go(263));
		Assert.Equal("1 0 9 0", string.Join(" ", Enumerable.Range(0, 4).Select(i => Text(263, "m_ButtonText" + i))));
		Do(Taps(263, "OnButton3"));
		// One more tap from 9 wraps to 0.
		Assert.Equal("0", Text(263, "m_ButtonText2"));
	}

	[Fact]
	public void AnOpenedNumberLockIgnoresItsButtons()
	{
		NewGame();
		Do(Go(263));
		Do(Taps(263, ("OnButton1", 2), ("OnButton2", 5), ("OnButton4", 6), ("OnOKButton", 1)));
		var after = Do(Taps(263, ("OnButton1", 1), ("OnOKButton", 1)));
		// After opening, taps play no sound and change no digit.
		Assert.DoesNotContain("sounds:", after);
		Assert.Equal("2", Text(263, "m_ButtonText0"));
	}

	// ---- Slider, dial, letter and order locks ----

	[Fact]
	public void Screen432Sliders4132OpenShikake28AfterShikake27()
	{
		NewGame();
		On(Const.Event.SHIKAKE27);
		Assert.Contains("screen: play 432", Do(Go(431)));
		var output = Do(Taps(432, ("OnButton1", 4), ("OnButton2", 1), ("OnButton3", 3), ("OnButton4", 2), ("OnOKButton", 1)));
		Assert.Equal('1', Event(output, Const.Event.SHIKAKE28));
		Assert.Contains("sounds: m_UnlockKeySound", output);
		// From these values a slider sits at y = -70 + 65 × taps: 4 taps give 190, 1 tap gives -5.
		Assert.Equal(190f, Part(432, "m_SliderObj0").transform.localPosition.y);
		Assert.Equal(-5f, Part(432, "m_SliderObj1").transform.localPosition.y);
	}

	[Fact]
	public void Screen432RefusesBeforeShikake27AndItsSlidersWrapAndStay()
	{
		NewGame();
		Do(Go(432));
		var early = Do(Taps(432, ("OnButton1", 4), ("OnButton2", 1), ("OnButton3", 3), ("OnButton4", 2), ("OnOKButton", 1)));
		Assert.Contains("sounds: m_LockKeySound\n", early);
		Assert.Equal('0', Event(early, Const.Event.SHIKAKE28));

		Do(Go(430), Go(432));
		Assert.Equal(190f, Part(432, "m_SliderObj0").transform.localPosition.y);
		Assert.Equal(60f, Part(432, "m_SliderObj3").transform.localPosition.y);
		Do(Taps(432, "OnButton1"));
		// A fifth tap wraps slider 0 from 190 back to its start at -70.
		Assert.Equal(-70f, Part(432, "m_SliderObj0").transform.localPosition.y);
	}

	[Fact]
	public void Screen935Dial734OpensShikake20AfterShikake19()
	{
		NewGame();
		On(Const.Event.SHIKAKE19);
		Do(Go(935));
		var output = Do(Taps(935, ("OnDialButton1", 7), ("OnDialButton2", 3), ("OnDialButton3", 4), ("OnOKButton", 1)));
		Assert.Equal('1', Event(output, Const.Event.SHIKAKE20));
		Assert.Contains("sounds: m_UnlockKeySound", output);
		Assert.False(Part(935, "m_OKButton").activeSelf);
		// Each dial tap turns 45 degrees clockwise, so 3 taps give -135.
		Assert.Equal(Quaternion.Euler(0, 0, -135), Part(935, "m_DialObj1").transform.localRotation);
	}

	[Fact]
	public void Screen935RefusesBeforeShikake19AndItsDialsWrapAfterSevenAndStay()
	{
		NewGame();
		Do(Go(935));
		var early = Do(Taps(935, ("OnDialButton1", 7), ("OnDialButton2", 3), ("OnDialButton3", 4), ("OnOKButton", 1)));
		Assert.Contains("sounds: m_LockKeySound\n", early);
		Assert.Equal('0', Event(early, Const.Event.SHIKAKE20));

		Do(Go(930), Go(935));
		// Seven taps give -315, and the eighth wraps the dial back to 0.
		Assert.Equal(Quaternion.Euler(0, 0, -315), Part(935, "m_DialObj0").transform.localRotation);
		Do(Taps(935, "OnDialButton1"));
		Assert.Equal(Quaternion.Euler(0, 0, 0), Part(935, "m_DialObj0").transform.localRotation);
	}

	[Fact]
	public void Screen936LettersLCFHOpenShikake19()
	{
		NewGame();
		Assert.Contains("screen: play 936", Do(Go(931)));
		// Counting up from A, 11, 2, 5 and 7 taps give L, C, F and H.
		var output = Do(Taps(936, ("OnUpButton1", 11), ("OnUpButton2", 2), ("OnUpButton3", 5), ("OnUpButton4", 7), ("OnOKButton", 1)));
		Assert.Equal('1', Event(output, Const.Event.SHIKAKE19));
		// The last letter tap and the unlock sound are reported on the same sounds line.
		Assert.Contains("sounds: m_ButtonTapSound, m_UnlockKeySound", output);
		Assert.False(Part(936, "m_ButtonObj").activeSelf);
		Assert.False(Part(936, "m_YajirushiObj").activeSelf);
	}

	[Fact]
	public void Screen936LettersWrapBothWaysAndAreKeptOnLeaving()
	{
		NewGame();
		Do(Go(936));
		Do(Taps(936, ("OnDownButton2", 1), ("OnUpButton4", 2)));
		// Going down from A wraps to Z.
		Assert.Equal("Z", Text(936, "m_Text1"));
		var wrong = Do(Taps(936, "OnOKButton"));
		Assert.Contains("sounds: m_ButtonTapSound, m_LockKeySound\n", wrong);
		Assert.Equal('0', Event(wrong, Const.Event.SHIKAKE19));

		Do(Go(930), Go(936));
		Assert.Equal("AZAC", string.Concat(Enumerable.Range(0, 4).Select(i => Text(936, "m_Text" + i))));
		Do(Taps(936, "OnUpButton2"));
		// Going up from Z wraps back to A.
		Assert.Equal("A", Text(936, "m_Text1"));
	}

	/// <summary>
	/// The circles in the order that opens the lock on screen 940.
	/// </summary>
	static readonly int[] s_Order = { 6, 1, 2, 3, 7, 8, 9, 10, 4, 5 };

	static string[] Press(params int[] circles) => circles.SelectMany(c => Taps(940, "OnButton" + c)).ToArray();

	[Fact]
	public void Screen940OrderOpensShikake22AndDeletesTheMemoAfterShikake21()
	{
		NewGame();
		On(Const.Event.SHIKAKE21);
		// Gives the memo through the game controller so that its removal can be checked.
		Do("tap GameController GetItem " + Const.Item.MEMO, Go(940));
		var output = Do(Press(s_Order).Concat(Taps(940, "OnOKButton")).ToArray());
		Assert.Equal('1', Event(output, Const.Event.SHIKAKE22));
		// Opening uses up the memo (digit 9) and empties its slot.
		Assert.Equal('9', Line(output, "items: ")["items: ".Length + Const.Item.MEMO]);
		Assert.Contains("frame: - - - - - -", output);
		Assert.Contains("sounds: m_UnlockKeySound", output);
		Assert.True(Part(940, "m_Image940a").activeSelf);
	}

	[Fact]
	public void Screen940AWrongOrderOrNoShikake21ResetsTheCircles()
	{
		NewGame();
		Do(Go(940));
		var early = Do(Press(s_Order).Concat(Taps(940, "OnOKButton")).ToArray());
		Assert.Contains("sounds: m_LockKeySound\n", early);
		Assert.Equal('0', Event(early, Const.Event.SHIKAKE22));
		// A refused order turns all ten circles off again.
		Assert.All(Enumerable.Range(0, 10), i => Assert.False(Part(940, "m_OnCircleObj" + i).activeSelf));

		On(Const.Event.SHIKAKE21);
		Do(Press(1));
		// Circle 1 lights OnCircleObj0, since the objects are numbered from 0.
		Assert.True(Part(940, "m_OnCircleObj0").activeSelf);
		// Pressing a lit circle again does nothing audible.
		Assert.DoesNotContain("sounds:", Do(Press(1)));
		// Pressing circles 1 to 10 in plain order is wrong, so OK resets them all.
		var wrong = Do(Press(2, 3, 4, 5, 6, 7, 8, 9, 10).Concat(Taps(940, "OnOKButton")).ToArray());
		Assert.Contains("sounds: m_LockKeySound\n", wrong);
		Assert.Equal('0', Event(wrong, Const.Event.SHIKAKE22));
		Assert.All(Enumerable.Range(0, 10), i => Assert.False(Part(940, "m_OnCircleObj" + i).activeSelf));
	}
}
