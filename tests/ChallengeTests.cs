/*
 * Plays the challenge scene through GameTest's text commands and checks the results on scene
 * objects found by name. The tests cover the tile path built ahead of the player, its scrolling
 * and speed-up, the handicaps an orb hands out, and the pause, game-over, record and restart
 * cycle. Tiles is rebuilt from the active PathChallenge components on every call, so its count
 * drops as tiles are removed, while a Transform kept in a local keeps following one tile.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ChallengeTests : GameTest
{
	static Transform[] Tiles() { return Object.FindObjectsOfType(typeof(PathChallenge)).Select(p => ((PathChallenge)p).transform).ToArray(); }

	[Fact]
	public void PathsAreBuiltAheadScrollPushBackAndGrowWhileTheScoreCounts()
	{
		// Mode 2 is what the menu's selectMedium saves; it is set before the load, as the menu
		// does before opening the scene.
		PlayerPrefs.SetInt("ChallengeMode", 2);
		Load("challenge");
		Assert.True(Tiles().Length >= 22);
		Assert.All(Tiles(), t => Assert.Equal(1.5f, t.localScale.x));
		Assert.InRange(Tiles().Max(t => t.position.z), -32f, -15f);
		Do("call Controller NGUI_Start", "wait 1");
		Assert.Equal("2", Text("countDown"));
		Assert.Equal(-46f, At("eric").z);
		Do("wait 1.1");
		Transform tile = Tiles()[0];
		float z = tile.position.z;
		Do("wait 0.5");
		// 0.8 units in 0.5 s means the path scrolls at about 1.6 units per second after the
		// countdown; after the held W, the scroll speed must exceed 2.5.
		Assert.Equal(z - 0.8f, tile.position.z, 1);
		Assert.True(Tiles().Max(t => t.position.z) >= -1);
		Assert.True(At("eric").z < -46.5f);
		Do("wait 1.4");
		Assert.Equal("3", Text("scoreUI"));
		Do("key W 5");
		Assert.True(Get<ChallengeController>("Controller").scrollSpeed > 2.5f);
	}

	[Fact]
	public void AnOrbGivesEachHandicapInTurnForFourToSevenSeconds()
	{
		Play("challenge");
		Vector3 camera = At("Camera");
		JoystickControl joy1 = Get<JoystickControl>("Joystick1"), joy2 = Get<JoystickControl>("Joystick2");
		System.Func<string> handicapNow = () => {
			float roll = Get<Transform>("Camera").rotation.eulerAngles.z;
			// eulerAngles wraps into 0 to 360, so a roll of -25 reads 335, and the stub's rounding
			// keeps these exact comparisons stable.
			return At("Camera") != camera ? "shake" : roll == 25f ? "left" : roll == 335f ? "right" : joy1.speed == 5 ? "pad1" : joy2.speed == 6 ? "pad2" : joy1.speed == 3 && joy2.speed == 3 ? "none" : "?";
		};
		string orb = "touch eric orbChallenge(Clone)";
		System.Collections.Generic.HashSet<string> seen = new System.Collections.Generic.HashSet<string>();
		for (int i = 0; i < 60 && seen.Count < 5; i++)
		{
			// Only the first round touches an orb. Later rounds start the next handicap by calling
			// randDisable, until all five kinds are seen or 60 rounds pass.
			Do(orb, "wait 0.1");
			orb = "call Controller randDisable";
			Assert.False(Shown("orbChallenge(Clone)"));
			string handicap = handicapNow();
			Assert.NotEqual("none", handicap);
			seen.Add(handicap);
			Do("wait 3.8");
			Assert.Equal(handicap, handicapNow());
			Do("wait 3.3");
			Assert.Equal("none", handicapNow());
		}
		Assert.Equal(5, seen.Count);
	}

	[Fact]
	public void GameOverSavesARecordPauseFreezesRestartRebuildsAndAdsEveryFourth()
	{
		Play("challenge");
		Do("wait 1.9", "call Controller NGUI_Pause");
		Assert.Equal(AnimationOrTween.Direction.Reverse, Played("Panel_ui_pause"));
		Assert.Equal("2", Text("lbl_scorePause"));
		float z = Tiles()[0].position.z;
		Do("wait 0.5");
		Assert.Equal(z, Tiles()[0].position.z);
		Do("call Controller NGUI_Pause", "ground eric off", "wait 0.4");
		Assert.Equal(AnimationOrTween.Direction.Reverse, Played("Panel_ui_GameOver"));
		Assert.Equal("RECORD!", Text("lbl_Record"));
		// The saved high score is a float between 2 and 2.5 while both labels show 2. Later,
		// shorter runs must leave lbl_Record empty and the high score at 2, and the ad panel
		// appears only after the fourth game over.
		Assert.InRange(PlayerPrefs.GetFloat("ChallengeHighScore"), 2f, 2.5f);
		Assert.Equal("2", Text("Lbl_highScore"));
		Do("wait 0.02");
		Assert.Empty(Tiles());
		for (int gameOver = 2; gameOver <= 4; gameOver++)
		{
			Assert.False(Shown("Panel_ui_Ad"));
			Do("ground eric on", "call Controller NGUI_Restart", "wait 0.1");
			Assert.Equal("3", Text("countDown"));
			Assert.NotEmpty(Tiles());
			Do("wait 2", "ground eric off", "wait 0.4");
			Assert.Equal("", Text("lbl_Record"));
		}
		Assert.True(Shown("Panel_ui_Ad"));
		Assert.Equal("2", Text("Lbl_highScore"));
		Do("ground eric on", "call Controller NGUI_Restart", "wait 2.1", "call Controller NGUI_Pause", "call Controller NGUI_Restart", "wait 0.1");
		Assert.False(Shown("pause_Btn"));
	}
}
