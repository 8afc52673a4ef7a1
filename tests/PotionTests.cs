// The eight potion bottles on screen 830.
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PotionTests : GameTest
{
	const string Screen = "PanelWalls/PanelWall/PanelWallCanvas/Screen830(Clone)";
	/// <summary>
	/// The count each bottle must show, bottles 1 to 8 in order. Pour(s_Code) taps bottle 2 once,
	/// bottle 3 four times, and so on.
	/// </summary>
	static readonly int[] s_Code = { 0, 1, 4, 0, 3, 2, 1, 3 };

	string StartOn830(params int[] events)
	{
		// Events are switched on after the start transition but before entering 830, so the screen
		// sets itself up with them. The entry output is returned.
		Start();
		Do("tap Canvas/TitleButton/StartButton OnStartButton", "wait 3");
		foreach (var e in events) ApplicationController.eventInfo[e] = Const.EventInfo.ON;
		return Do("tap PanelWalls/PanelWall OnScreenButton 830");
	}

	/// <summary>Taps each bottle (1 to 8) the given number of times.</summary>
	void Pour(params int[] counts)
	{
		// counts[k] is the number of taps on bottle k+1, and bottles are tapped in order.
		for (int bottle = 0; bottle < counts.Length; bottle++)
			for (int i = 0; i < counts[bottle]; i++) Do("tap " + Screen + " OnKusuriButton" + (bottle + 1));
	}

	/// <summary>
	/// Joins the eight count labels into one digit string, such as "01403213".
	/// </summary>
	static string Counts() => string.Concat(Enumerable.Range(0, 8).Select(i => Host.FindAny(Screen + "/m_KusuriCountText" + i).GetComponent<Text>().text));

	[Fact]
	public void TheRightCountsAfterSHIKAKE24GiveTheSuspiciousPotion()
	{
		StartOn830(Const.Event.SHIKAKE24);
		Assert.Equal("00000000", Counts());
		Pour(s_Code);
		Assert.Equal("01403213", Counts());

		// The right counts with SHIKAKE24 on turn on SHIKAKE26, change the items line, play the
		// unlock and item sounds, and show m_ItemSprite9 in the first frame slot.
		var solved = Do("tap " + Screen + " OnOKButton");
		Assert.Equal(Const.EventInfo.ON, ApplicationController.eventInfo[Const.Event.SHIKAKE26]);
		Assert.Contains("items: 00000000010000000000", solved);
		Assert.Contains("sounds: m_UnlockKeySound, m_GetItemSound", solved);
		Assert.Contains("frame: m_ItemSprite9 -", solved);
		// Solving hides the bottle buttons, their counts and image 830a.
		Assert.False(Active(Screen + "/m_KusuriButtonObj"));
		Assert.False(Active(Screen + "/m_KusuriTextObj"));
		Assert.False(Active(Screen + "/m_Image830aObj"));

		// Solved: the bottles are put away and do nothing on return.
		Do("tap PanelWalls/PanelWall OnScreenButton 800", "tap PanelWalls/PanelWall OnScreenButton 830");
		Assert.False(Active(Screen + "/m_LockImageObj"));
		Assert.False(Active(Screen + "/m_KusuriButtonObj"));
		// After solving, both a bottle tap and OK are silent.
		Assert.DoesNotContain("sounds:", Do("tap " + Screen + " OnKusuriButton1", "tap " + Screen + " OnOKButton"));
	}

	[Fact]
	public void EachTapDropsAPotionThatFallsSmokesAndVanishes()
	{
		StartOn830();
		// Each tap spawns a KusuriObj clone that uses sprite index bottle minus one, so button 3
		// gives m_KusuriSprite2. The clone starts between y 80 and 170 with its smoke active.
		var tapped = Do("tap " + Screen + " OnKusuriButton3");
		Assert.Contains("sounds: m_ButtonTapSound", tapped);
		var drop = Host.FindAny(Screen + "/KusuriObj(Clone)");
		Assert.Equal("m_KusuriSprite2", drop.GetComponent<KusuriObj>().m_KusuriImage.sprite.name);
		Assert.InRange(drop.transform.localPosition.y, 80f, 170f);
		Assert.True(Active(Screen + "/KusuriObj(Clone)/m_EFFSmokeObj"));
		// The colours are compared as strings, since float channels may not match exactly. The
		// expected colour is blue at alpha 128/255.
		Assert.Equal(new Color(0, 0, 1, 128 / 255f).ToString(), drop.GetComponent<KusuriObj>().m_EFFSmoke.main.startColor.color.ToString());

		// After 0.6 s the drop clone is gone.
		Do("wait 0.6");
		Assert.Null(Host.FindAny(Screen + "/KusuriObj(Clone)"));
	}

	[Fact]
	public void CountsWrapAfterNineAndAreKeptWhenLeaving()
	{
		StartOn830(Const.Event.SHIKAKE24);
		// Ten taps on bottle 1 go 1…9 then back to 0, so the result is "09100000".
		Pour(10, 9, 1);
		Assert.Equal("09100000", Counts());

		// The counts survive leaving for 800 and coming back.
		Do("tap PanelWalls/PanelWall OnScreenButton 800", "tap PanelWalls/PanelWall OnScreenButton 830");
		Assert.Equal("09100000", Counts());
	}

	[Fact]
	public void WrongCountsPlayTheLockSoundAndResetAllCounts()
	{
		StartOn830(Const.Event.SHIKAKE24);
		// Only bottle 8 is off (4 instead of 3). A wrong OK zeroes both the labels and
		// ApplicationController.kusuriCount, gives no item, and keeps the buttons.
		Pour(0, 1, 4, 0, 3, 2, 1, 4);
		var wrong = Do("tap " + Screen + " OnOKButton");
		Assert.Contains("sounds: m_LockKeySound", wrong);
		Assert.Contains("items: 00000000000000000000", wrong);
		Assert.Equal("00000000", Counts());
		Assert.Equal(new int[8], ApplicationController.kusuriCount);
		Assert.True(Active(Screen + "/m_KusuriButtonObj"));
	}

	[Fact]
	public void BeforeSHIKAKE24EvenTheRightCountsAreRefusedAndReset()
	{
		// Without SHIKAKE24 even s_Code is refused: lock sound, no event set, and the counts
		// reset.
		StartOn830();
		Pour(s_Code);
		var early = Do("tap " + Screen + " OnOKButton");
		Assert.Contains("sounds: m_LockKeySound", early);
		Assert.Contains("events: 0000000000000000000000000000000000000000", early);
		Assert.Equal("00000000", Counts());
	}
}
