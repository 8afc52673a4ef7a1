// Launch, new game and continue.
using Example;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	/// <summary>
	/// Each command is "tap", the object's path and the handler called on it; the Kakunin path is
	/// the confirmation board that starting a new game over a save opens.
	/// </summary>
	const string StartButton = "tap Canvas/TitleButton/StartButton OnStartButton";
	const string LoadButton = "tap Canvas/TitleButton/LoadButton OnLoadGameButton";
	const string Kakunin = "Canvas/Boards/NewGameKakuninBoard(Clone)";

	[Fact]
	public void FirstLaunchShowsTheTitleWithDefaultsAndLaterLaunchesReadTheSavedSettings()
	{
		// With no stored prefs the title offers only StartButton and HowToPlayButton; the trailing
		// newline in that assert rules out any further button on the line.
		var first = Start();
		Assert.Contains("screen: title", first);
		Assert.Contains("title buttons: StartButton HowToPlayButton\n", first);
		Assert.Contains("mixer: masterVol cleared", first);
		Assert.Contains("mixer: MusicVolume = 0\n", first);
		Assert.False(Host.FindAny("ApplicationController/m_DebugObj").activeSelf);
		Assert.Equal(Const.Language.ENGLISH, ApplicationController.language);
		// VersionNo is written at the first launch, while SoundOn stays unwritten until the music
		// button is first toggled.
		Assert.Equal(1, PlayerPrefs.GetInt("VersionNo"));
		Assert.False(PlayerPrefs.HasKey("SoundOn"));

		// These steps change the settings that the later launch must read back: the effect slider
		// goes to 0.5 and is stored on close, then the menu's music button mutes.
		Do(StartButton, "wait 3", "tap Canvas/Game/Menu/MusicButton OnMusicButton");
		Do("tap Canvas/Boards/SoundBoard(Clone) OnValueChangeMusicSlider Canvas/Boards/SoundBoard(Clone)/m_MusicVolumeSlider");
		Do("set Canvas/Boards/SoundBoard(Clone)/m_EffectVolumeSlider value 0.5",
			"tap Canvas/Boards/SoundBoard(Clone) OnValueChangeSoundSlider Canvas/Boards/SoundBoard(Clone)/m_EffectVolumeSlider",
			"tap Canvas/Boards/SoundBoard(Clone) OnCloseButton");
		Do("tap Canvas/Game/Menu/MenuButton OnMenuButton", "tap Canvas/Boards/MenuBoard(Clone)/MusicButton OnMusicButton");

		// Read back: the mute gives masterVol -80, and the effect slider at 0.5 gives EffectVolume
		// -40. Since the new game set SaveGameOn, LoadButton and MoveButton now appear.
		var later = Restart();
		Assert.Contains("mixer: masterVol = -80", later);
		Assert.Contains("mixer: EffectVolume = -40", later);
		Assert.Contains("title buttons: LoadButton MoveButton HowToPlayButton\n", later);
	}

	[Fact]
	public void ATallScreenAndA34ScreenPlaceTheTitleDifferently()
	{
		Start();
		Assert.Equal(0f, Host.FindAny("Canvas/Title").transform.localPosition.y);
		// 1536 by 2048 is a 3:4 screen. The title moves up from 0 to 123, the buttons sit at -170
		// and the ads banner is hidden.
		Start(1536, 2048);
		Assert.Equal(123f, Host.FindAny("Canvas/Title").transform.localPosition.y);
		Assert.Equal(-170f, Host.FindAny("Canvas/TitleButton").transform.localPosition.y);
		Assert.False(Host.FindAny("Canvas/TitleUI/MyAdsBannerButton").activeSelf);
	}

	[Fact]
	public void NewGameWithoutASaveStartsOnScreen100WithMusic()
	{
		Start();
		// The play screen is only checked after the 3-second wait that follows the start tap.
		var output = Do(StartButton, "wait 3");
		Assert.Contains("screen: play 100", output);
		Assert.Contains("GameController.m_AudioSource", output);
		// Six dashes mean the item frame has six empty slots.
		Assert.Contains("frame: - - - - - -", output);
		// This flag is what makes later launches show LoadButton instead of StartButton.
		Assert.Equal(1, PlayerPrefs.GetInt("SaveGameOn"));
	}

	[Fact]
	public void NewGameOverASaveAsksFirstAndOnlyOkWipesTheProgress()
	{
		Start();
		// Using the key on screen 115 leaves saved progress (items "0001") for the next launch.
		Do(StartButton, "wait 3", "tap PanelWalls/PanelWall OnScreenButton 115", "tap PanelWalls/PanelWall/PanelWallCanvas/Screen115(Clone) OnKeyButton");
		Restart();

		// With a save, MoveButton swaps LoadButton for StartButton. Starting then opens the
		// confirmation board and stays on the title.
		var asked = Do("tap Canvas/TitleButton OnMoveButton", StartButton, "wait 3");
		Assert.Contains("board: " + Kakunin, asked);
		Assert.Contains("screen: title", asked);
		// Closing the board keeps the progress: item 3 is still held.
		var closed = Do("tap " + Kakunin + " OnCloseButton");
		Assert.DoesNotContain("board:", closed);
		Assert.Contains("items: 0001", closed);

		Do(StartButton, "wait 3");
		// Only OK wipes the progress: 40 event flags and 20 item flags go back to zero and the
		// Item1 pref is deleted, while VersionNo is kept.
		var wiped = Do("tap " + Kakunin + " OnCheckButton", "wait 3");
		Assert.Contains("screen: play 100", wiped);
		Assert.Contains("events: 0000000000000000000000000000000000000000", wiped);
		Assert.Contains("items: 00000000000000000000", wiped);
		Assert.False(PlayerPrefs.HasKey("Item1"));
		Assert.True(PlayerPrefs.HasKey("VersionNo"));
	}

	[Fact]
	public void ContinueAfterARestartResumesTheSavedEventsAndItems()
	{
		Start();
		Do(StartButton, "wait 3", "tap PanelWalls/PanelWall OnScreenButton 115", "tap PanelWalls/PanelWall/PanelWallCanvas/Screen115(Clone) OnKeyButton");
		var title = Restart();
		Assert.Contains("title buttons: LoadButton MoveButton HowToPlayButton", title);

		// MoveButton toggles between the two layouts, so the second tap brings LoadButton back
		// before it is used.
		var swapped = Do("tap Canvas/TitleButton OnMoveButton");
		Assert.Contains("title buttons: StartButton MoveButton HowToPlayButton", swapped);
		Do("tap Canvas/TitleButton OnMoveButton");

		var resumed = Do(LoadButton, "wait 3");
		Assert.Contains("screen: play 100", resumed);
		Assert.Contains("events: 0010", resumed);
		Assert.Contains("items: 0001", resumed);
		// The held item is shown in the first of the frame's six slots.
		Assert.Contains("frame: m_ItemSprite3 -", resumed);
	}
}
