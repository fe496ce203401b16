/*
 * Plays one tutorial run end to end by calling levelController message names. It checks typed
 * messages, next-button visibility, pause toggling, camera positions, spawned orbs, the win panel,
 * the trophy, restart and scene changes. All state carries through the single test, so each
 * assertion depends on the steps before it.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	/// <summary>
	/// A zero or negative count calls nothing.
	/// </summary>
	static void Next(int times)
	{
		for (int i = 0; i < times; i++)
			Do("call levelController NGUI_nextStepTutorial");
	}

	[Fact]
	public void TutorialTypesItsStepsMovesThroughItsScenariosAndEndsWithTheWinPanel()
	{
		Load("tutorial");
		Do("call levelController NGUI_Start", "wait 0.06");
		Assert.False(Shown("btn_nextTut"));
		// At 0.06 seconds the message is only partly typed, 1 to 20 characters. The full text and
		// the next button appear after a further 0.5 seconds.
		Assert.InRange(Text("messageBox").Length, 1, 20);
		Do("wait 0.5");
		Assert.Equal("Touch either of the lower corners to use the control pad", Text("messageBox"));
		Assert.True(Shown("btn_nextTut"));
		// Pause toggles. The first call plays the pause panel in reverse and hides Joystick1, and
		// the second plays it forward and shows Joystick1 again.
		Do("call levelController NGUI_Pause");
		Assert.Equal(AnimationOrTween.Direction.Reverse, Played("Panel_ui_pause"));
		Assert.False(Shown("Joystick1"));
		Assert.Equal(2, Get<UISprite>("playIMG").depth);
		Do("call levelController NGUI_Pause");
		Assert.Equal(AnimationOrTween.Direction.Forward, Played("Panel_ui_pause"));
		Assert.True(Shown("Joystick1"));
		Next(3);
		Do("wait 0.5");
		Assert.False(Shown("btn_nextTut"));
		// The next button stays hidden until eric reaches end2.
		Assert.Equal(new Vector3(20, 8, -7), At("Camera"));
		Do("touch eric end2", "wait 0.5");
		Assert.Equal("Well done!", Text("messageBox"));
		Assert.True(Shown("btn_nextTut"));
		Next(1);
		Assert.Equal(new Vector3(-9.5f, 8, -40), At("Camera"));
		Next(3);
		// Four orbs exist at this stage of the tutorial.
		Assert.Equal(4, Object.FindObjectsOfType(typeof(orb)).Length);
		Next(3);
		Do("wait 0.1");
		Assert.Equal(new Vector3(42, 8, -7), At("Camera"));
		Do("touch eric end4a", "wait 0.5");
		Assert.Equal("Just one last thing, don't fall off!", Text("messageBox"));
		Do("touch erica end4b", "wait 0.1");
		Assert.Equal(AnimationOrTween.Direction.Reverse, Played("Panel_ui_Win"));
		Do("call levelController NGUI_unlockTrophy");
		Assert.Equal(1, PlayerPrefs.GetInt("trophy1"));
		// After erica is moved with UpArrow, restart puts her back at her start and removes the
		// orb clones.
		Do("key UpArrow 0.5", "call levelController NGUI_Pause", "call levelController NGUI_Restart", "wait 0.02");
		Assert.Equal(new Vector3(44, 1, 0), At("erica"));
		Assert.Equal(AnimationOrTween.Direction.Forward, Played("Panel_ui_pause"));
		Assert.True(Shown("Joystick2"));
		Assert.False(Shown("orb(Clone)"));
		Do("call levelController NGUI_NextLevel", "wait 0.02");
		Assert.Equal("level1", Application.loadedLevelName);
		// NextLevel switched the scene, so the tutorial is loaded again before the main-menu
		// check.
		Load("tutorial");
		Do("call levelController NGUI_mainMenu", "wait 0.02");
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}
}
