// The power grid with the fuse (262), the short circuit (270), the four gas valves with
// their meters, the door lamps and the automatic door (210).
using Example;
using UnityEngine;
using Xunit;

public class PowerTests : GameTest
{
	const string Wall = "PanelWalls/PanelWall/PanelWallCanvas/";
	/// <summary>
	/// Screen 262's clone, which holds the fuse slot and the fifteen grid cells a to o.
	/// </summary>
	const string Grid = Wall + "Screen262(Clone)";

	// Taps that turn the starting grid 110110002001110 into 001001113213002.
	static readonly string[] s_GridTaps = { "a", "b", "c", "d", "d", "d", "e", "e", "e", "f", "g", "h", "i", "j", "j", "k", "l", "l", "m", "n", "o", "o" };

	void NewGame(params int[] events)
	{
		// Events are set after the start transition, so every screen visited later sees them.
		Start();
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");
		foreach (var e in events) ApplicationController.eventInfo[e] = Const.EventInfo.ON;
	}

	string Go(int screen) => Do("tap PanelWalls/PanelWall OnScreenButton " + screen);

	/// <summary>Takes the item into the first frame slot and selects it.</summary>
	void TakeAndSelect(int item) => Do("tap GameController GetItem " + item, "tap Canvas/Game/Item OnItemButton 0");

	/// <summary>
	/// Joins the output of every cell tap, so a sound or event from any one tap can be asserted.
	/// </summary>
	string TapGrid(params string[] letters)
	{
		var output = "";
		foreach (var l in letters) output += Do("tap " + Grid + " OnImage262" + l + "Button");
		return output;
	}

	/// <summary>A meter with its needles' stop angles, placed on the screen's template.</summary>
	void PlaceMeter(int screen, string cls, int eventNo, params int[] stops)
	{
		// The meter is added to the screen's template so the clone carries it. It is tagged Meter,
		// and its stops go into m_Hari1Stop, m_Hari2Stop, and so on, in argument order.
		var meter = "Templates/Screen" + screen + "/Meter";
		Do("add " + meter + " " + cls, "set " + meter + " tag Meter", "set " + meter + " m_EventNo " + eventNo);
		for (int i = 0; i < stops.Length; i++) Do("set " + meter + " m_Hari" + (i + 1) + "Stop " + stops[i]);
	}

	static float Angle(string path)
	{
		// ToAngleAxis yields the rotation angle in degrees. Only the angle is compared, not the
		// axis.
		Host.FindAny(path).transform.localRotation.ToAngleAxis(out float angle, out _);
		return angle;
	}

	/// <summary>
	/// Name of the sprite currently on the Image at the path, used to read cell and lamp states.
	/// </summary>
	static string Sprite(string path) => Host.FindAny(path).GetComponent<UnityEngine.UI.Image>().sprite.name;

	[Fact]
	public void TheFuseAndTheRightGridTurnThePowerOnAndTheShortCircuitFollows()
	{
		NewGame(Const.Event.SHIKAKE15);
		TakeAndSelect(Const.Item.FUSE);
		Go(262);
		// Image 262p shows only once the fuse is in.
		Assert.False(Active(Grid + "/m_Image262pObj"));

		// The selected fuse is inserted. Its items digit changes from the held value seen in the
		// next test.
		var fuse = Do("tap " + Grid + " OnFuseButton");
		Assert.Contains("sounds: m_SetFuseSound", fuse);
		Assert.Contains("items: 00000900000000000000", fuse);
		Assert.True(Active(Grid + "/m_Image262pObj"));

		// With the fuse in, the target grid turns on event 16 alongside 15 and plays the unlock
		// sound.
		var solved = TapGrid(s_GridTaps);
		Assert.Contains(Events(15, 16), solved);
		Assert.Contains("m_UnlockKeySound", solved);

		// Back from the solved grid goes to 270, whose back button stays hidden while the short
		// circuit plays.
		Do("tap " + Grid + " OnBackButton");
		Assert.Equal(270, ApplicationController.nowScreenNo);
		Assert.False(Active(Wall + "Screen270(Clone)/m_BackButtonObj"));
		// Five seconds let the lamp, electricity and short sounds run. Afterwards event 17 is on,
		// and image 271 and the back button show.
		var shortCircuit = Do("wait 5");
		Assert.Contains(Events(15, 16, 17), shortCircuit);
		Assert.Contains("sounds: m_DengenLampSound, m_DengenLampSound, m_ElectricitySound, m_ShortBombSound", shortCircuit);
		Assert.True(Active(Wall + "Screen270(Clone)/m_Image271Obj"));
		Assert.True(Active(Wall + "Screen270(Clone)/m_BackButtonObj"));
	}

	[Fact]
	public void TheGridWrapsIsKeptOnLeavingAndIsOnlyCheckedOnceTheSelectedFuseIsIn()
	{
		NewGame(Const.Event.SHIKAKE15);
		Do("tap GameController GetItem " + Const.Item.FUSE);
		Go(262);
		// Cell a starts on sprite 1 of its two-state set.
		Assert.Equal("m_ImageCode2Sprite1", Sprite(Grid + "/m_Image262aImage"));
		// Two states wrap after two taps, four after four; the right grid without the fuse does nothing.
		var noFuse = TapGrid(s_GridTaps) + TapGrid("a", "a", "c", "c", "c", "c");
		// Without the fuse, each tap only plays the tap sound, and only event 15 is on.
		Assert.Contains("sounds: m_ButtonTapSound\n", noFuse);
		Assert.DoesNotContain("m_UnlockKeySound", noFuse);
		Assert.Contains(Events(15), Now());

		Do("tap " + Grid + " OnBackButton");
		// An unsolved Back returns to 261. The grid is saved in ApplicationController.dengenPuzzle
		// as one digit per cell, here the target, because the extra taps wrapped back.
		Assert.Equal(261, ApplicationController.nowScreenNo);
		Assert.Equal("001001113213002", ApplicationController.dengenPuzzle);
		Go(262);
		// On return the cells redraw from the saved digits: a shows 0, and four-state cell i shows
		// 3.
		Assert.Equal("m_ImageCode2Sprite0", Sprite(Grid + "/m_Image262aImage"));
		Assert.Equal("m_ImageCode4Sprite3", Sprite(Grid + "/m_Image262iImage"));

		// The fuse only held in the frame is not put in.
		var held = Do("tap " + Grid + " OnFuseButton");
		Assert.DoesNotContain("sounds:", held);
		Assert.Contains("items: 00000100000000000000", held);

		// Selecting slot 0 and then tapping puts the fuse in. Since the grid is already right,
		// this solves it at once with both sounds and event 16.
		Do("tap Canvas/Game/Item OnItemButton 0");
		var fused = Do("tap " + Grid + " OnFuseButton");
		Assert.Contains("sounds: m_SetFuseSound, m_UnlockKeySound", fused);
		Assert.Contains(Events(15, 16), fused);
		// Once solved, cell taps are silent, and the fuse image stays after leaving and returning.
		Assert.DoesNotContain("sounds:", TapGrid("a"));
		Do("tap " + Grid + " OnBackButton");
		Go(262);
		Assert.True(Active(Grid + "/m_Image262pObj"));
	}

	[Fact]
	public void TurningTheFourValvesStopsTheGasTurnsTheLampsBlueAndOpensTheDoor()
	{
		NewGame();
		// The lamp component is added to screen 210's template so the clone shows four lamps.
		Do("add Templates/Screen210/Lamps DengenDoorLamp");
		Go(210);
		Assert.Equal("m_LampRedSprite1", Sprite(Wall + "Screen210(Clone)/Lamps/m_LampImage1"));
		// With the lamps red, the door is silent and the game stays on 210.
		Assert.DoesNotContain("sounds:", Do("tap " + Wall + "Screen210(Clone) OnDoorButton", "wait 1"));
		Assert.Equal(210, ApplicationController.nowScreenNo);

		// Each pair is a valve screen and the event its valve sets. The tap plays the screen's own
		// AudioSource and sets the event at once; after two seconds the gas effect and the sound
		// have stopped.
		foreach (var (screen, eventNo) in new[] { (121, 9), (320, 10), (522, 11) })
		{
			Go(screen);
			Assert.True(Active(Wall + "Screen" + screen + "(Clone)/m_EFFGasObj"));
			var turned = Do("tap " + Wall + "Screen" + screen + "(Clone) OnBarubuButton");
			Assert.Contains("sounds: Screen" + screen + ".m_AudioSource", turned);
			Assert.Equal(Const.EventInfo.ON, ApplicationController.eventInfo[eventNo]);
			Do("wait 2");
			Assert.False(Active(Wall + "Screen" + screen + "(Clone)/m_EFFGasObj"));
			Assert.False(Host.FindAny(Wall + "Screen" + screen + "(Clone)/m_AudioSource").GetComponent<AudioSource>().isPlaying);
		}

		// Valve 181 needs the valve item selected. Placing it empties the frame and shows image
		// 181a without setting an event; a second tap sets event 13.
		TakeAndSelect(Const.Item.BARUBU);
		Go(181);
		Assert.False(Active(Wall + "Screen181(Clone)/m_Image181aObj"));
		var put = Do("tap " + Wall + "Screen181(Clone) OnBarubuButton");
		Assert.True(Active(Wall + "Screen181(Clone)/m_Image181aObj"));
		Assert.Contains("items: 00000090000000000000", put);
		Assert.Contains("frame: - - - - - -", put);
		Assert.Contains(Events(9, 10, 11), put);
		Assert.Contains(Events(9, 10, 11, 13), Do("tap " + Wall + "Screen181(Clone) OnBarubuButton", "wait 2"));
		Assert.False(Active(Wall + "Screen181(Clone)/m_EFFGasObj"));

		// With all four valve events on, all four lamps are blue, and the door plays its sound and
		// moves to 250.
		Go(210);
		for (int i = 1; i <= 4; i++)
			Assert.Equal("m_LampBlueSprite" + i, Sprite(Wall + "Screen210(Clone)/Lamps/m_LampImage" + i));
		Assert.Contains("sounds: m_AutodoorOpenSound", Do("tap " + Wall + "Screen210(Clone) OnDoorButton"));
		Assert.Equal(250, ApplicationController.nowScreenNo);
	}

	[Fact]
	public void MetersSpinUntilAValveIsTurnedThenStopAtTheirStopAnglesAndStayStoppedOnReturn()
	{
		NewGame();
		// A two-needle meter on 121 stops at 90 and 200 degrees for SHIKAKE9, and a three-needle
		// meter on 522 stops at 45, 300 and 120 for SHIKAKE11.
		PlaceMeter(121, "MeterObj", Const.Event.SHIKAKE9, 90, 200);
		PlaceMeter(522, "MeterObjHari3", Const.Event.SHIKAKE11, 45, 300, 120);
		const string Meter = Wall + "Screen121(Clone)/Meter/";

		Go(121);
		float before = Angle(Meter + "m_Hari1Obj");
		Do("wait 0.5");
		// Before the valve turns, the first needle must move within half a second.
		Assert.NotEqual(before, Angle(Meter + "m_Hari1Obj"), 1);

		// After the valve and three seconds, each needle rests at its stop angle. One more second
		// leaves it there, and a second valve tap is silent.
		Do("tap " + Wall + "Screen121(Clone) OnBarubuButton", "wait 3");
		Assert.Equal(90, Angle(Meter + "m_Hari1Obj"), 2);
		Assert.Equal(200, Angle(Meter + "m_Hari2Obj"), 2);
		Do("wait 1");
		Assert.Equal(90, Angle(Meter + "m_Hari1Obj"), 2);
		Assert.DoesNotContain("sounds:", Do("tap " + Wall + "Screen121(Clone) OnBarubuButton"));

		Go(522);
		Do("tap " + Wall + "Screen522(Clone) OnBarubuButton", "wait 3");
		Assert.Equal(45, Angle(Wall + "Screen522(Clone)/Meter/m_Hari1Obj"), 2);
		Assert.Equal(300, Angle(Wall + "Screen522(Clone)/Meter/m_Hari2Obj"), 2);
		Assert.Equal(120, Angle(Wall + "Screen522(Clone)/Meter/m_Hari3Obj"), 2);

		// Returning to 121 shows the needles still stopped and no gas.
		Go(121);
		Assert.Equal(90, Angle(Meter + "m_Hari1Obj"), 2);
		Assert.Equal(200, Angle(Meter + "m_Hari2Obj"), 2);
		Assert.False(Active(Wall + "Screen121(Clone)/m_EFFGasObj"));
	}

	[Fact]
	public void TheValveOnScreen181NeedsTheSelectedValveItemAndStaysPutOnReturn()
	{
		NewGame();
		Go(181);
		Assert.DoesNotContain("sounds:", Do("tap " + Wall + "Screen181(Clone) OnBarubuButton"));
		Do("tap GameController GetItem " + Const.Item.BARUBU);
		var held = Do("tap " + Wall + "Screen181(Clone) OnBarubuButton");
		// Holding the valve without selecting it only changes its items digit, and image 181a
		// stays hidden.
		Assert.Contains("items: 00000010000000000000", held);
		Assert.False(Active(Wall + "Screen181(Clone)/m_Image181aObj"));

		// Placing the valve persists across leaving and returning, but the gas runs until the
		// second tap sets event 13.
		Do("tap Canvas/Game/Item OnItemButton 0", "tap " + Wall + "Screen181(Clone) OnBarubuButton");
		Go(100);
		Go(181);
		Assert.True(Active(Wall + "Screen181(Clone)/m_Image181aObj"));
		Assert.True(Active(Wall + "Screen181(Clone)/m_EFFGasObj"));
		Assert.Contains(Events(13), Do("tap " + Wall + "Screen181(Clone) OnBarubuButton"));
	}

	[Fact]
	public void EachLampFollowsItsOwnValveAndTheDoorStaysShutUntilAllFourAreOn()
	{
		// With events 9, 10 and 11 on, only lamp 1 is red, so it follows the remaining valve, on
		// 181. The door stays shut.
		NewGame(Const.Event.SHIKAKE9, Const.Event.SHIKAKE10, Const.Event.SHIKAKE11);
		Do("add Templates/Screen210/Lamps DengenDoorLamp");
		Go(210);
		const string Lamps = Wall + "Screen210(Clone)/Lamps/m_LampImage";
		Assert.Equal("m_LampRedSprite1", Sprite(Lamps + 1));
		Assert.Equal("m_LampBlueSprite2", Sprite(Lamps + 2));
		Assert.Equal("m_LampBlueSprite3", Sprite(Lamps + 3));
		Assert.Equal("m_LampBlueSprite4", Sprite(Lamps + 4));
		Do("tap " + Wall + "Screen210(Clone) OnDoorButton", "wait 1");
		Assert.Equal(210, ApplicationController.nowScreenNo);
	}
}
