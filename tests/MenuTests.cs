/*
 * Exercises the menu-side scenes through GameTest's commands: the timed splash and loading
 * switches, the main menu's first-run PlayerPrefs seeding, level buttons, tutorial, challenge
 * choices, links, trophies, reset, options, a click-count easter egg, and the MusicManager that
 * persists across loads. Each test starts from GameTest's reset engine, so its first mainMenu load
 * is a first run. Tests that need saved progress write PlayerPrefs after that load and then load
 * again, so the seeding does not overwrite them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashHoldsAfterTheFadeInThenOpensTheMenuWithItsMusic()
	{
		Load("splash");
		UISprite logo = Get<UISprite>("Sprite");
		// The logo is at full alpha at 3.8 s and fading by 4.0 s, the menu is loaded by 7.4 s, and
		// its music plays one frame later.
		Do("wait 3.8");
		Assert.True(logo.alpha >= 1f);
		Do("wait 0.2");
		Assert.True(logo.alpha < 1f);
		Do("wait 3.4");
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Do("wait 0.02");
		Assert.Equal("menu music", MusicManager.Instance.audio.clip.name);
		Assert.True(MusicManager.Instance.audio.isPlaying);
	}

	[Fact]
	public void EverySceneInTheBuildListLoadsAndRuns()
	{
		foreach (string scene in Scenes.buildList)
		{
			Load(scene);
			// Each scene runs for 0.1 s and must still be the loaded one, so no scene in the list
			// may switch away that soon.
			Do("wait 0.1");
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}

	[Fact]
	public void LoadingOpensTheSavedSceneAfterASecondOrTheMenu()
	{
		Load("loading");
		// With no levelToLoad saved, loading opens mainMenu between 0.9 and 1.1 s; with one saved,
		// it opens that scene instead.
		Do("wait 0.9");
		Assert.Equal("loading", Application.loadedLevelName);
		Do("wait 0.2");
		Assert.Equal("mainMenu", Application.loadedLevelName);
		PlayerPrefs.SetString("levelToLoad", "level3");
		Load("loading");
		Do("wait 1.1");
		Assert.Equal("level3", Application.loadedLevelName);
	}

	[Fact]
	public void FirstRunSeedsProgressOnceAndUnlockedOpensAll()
	{
		Load("mainMenu");
		Assert.Equal(0, PlayerPrefs.GetInt("level1locked"));
		Assert.Equal(1, PlayerPrefs.GetInt("level20locked"));
		Assert.Equal(40f, PlayerPrefs.GetFloat("level1oneStar"));
		Assert.Equal(35f, PlayerPrefs.GetFloat("level11oneStar"));
		Assert.Equal(20f, PlayerPrefs.GetFloat("level20threeStar"));
		PlayerPrefs.SetInt("level2locked", 0);
		// The reload keeps level2 unlocked, so the seeding runs only once. With unlocked set, a
		// second Awake opens all 20 levels but keeps the seeded star times.
		Load("mainMenu");
		Assert.Equal(0, PlayerPrefs.GetInt("level2locked"));
		Get<playerPrefabsInitializer>("MenuController").unlocked = true;
		Do("call MenuController Awake");
		Assert.True(Enumerable.Range(1, 20).All(i => PlayerPrefs.GetInt("level" + i + "locked") == 0));
		Assert.Equal(40f, PlayerPrefs.GetFloat("level1oneStar"));
		Assert.Equal(80f, PlayerPrefs.GetFloat("level17oneStar"));
	}

	[Fact]
	public void MenuStartPlaysMusicAndGrantsTrophyTenOnce()
	{
		Load("mainMenu");
		Load("mainMenu");
		Assert.True(MusicManager.Instance.audio.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("trophy10"));
		Assert.Equal(1, PlayerPrefs.GetInt("trophyCounter"));
	}

	[Fact]
	public void LevelButtonsShowLocksAndStarsAndOpenTheirLevel()
	{
		Load("mainMenu");
		PlayerPrefs.SetFloat("level1score", 40f);
		PlayerPrefs.SetInt("level2locked", 0);
		PlayerPrefs.SetFloat("level2score", 23.8f);
		PlayerPrefs.SetInt("level3locked", 0);
		PlayerPrefs.SetFloat("level3score", 22.95f);
		PlayerPrefs.SetInt("level4locked", 0);
		PlayerPrefs.SetFloat("level4score", 47.6f);
		PlayerPrefs.SetInt("level11locked", 0);
		PlayerPrefs.SetFloat("level11score", 30f);
		Load("mainMenu");
		// level1's score of 40 against its seeded one-star time of 40 still earns one star, so an
		// equal time counts. level4 at 47.6 is enabled but starless, and levels 5 to 10 are
		// disabled with no empty star shown.
		int[] stars = { 1, 2, 3, 0, 0, 0, 0, 0, 0, 0, 1 };
		for (int i = 1; i <= 11; i++)
		{
			testNGUI button = Get<testNGUI>("level" + i);
			Assert.Equal(i <= 4 || i == 11, button.thebutton.isEnabled);
			Assert.Equal(i <= 4 || i == 11, button.emptystar1.enabled);
			Assert.Equal(stars[i - 1], new[] { button.star1, button.star2, button.star3 }.Count(s => s.enabled));
		}
		Do("call level2 LoadLevel", "wait 0.02");
		Assert.Equal("loading", Application.loadedLevelName);
		Do("wait 1.1");
		Assert.Equal("level2", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialPanelOnAFirstRunUntilSkipped()
	{
		Load("mainMenu");
		Do("call MenuController CheckTutorial");
		Assert.Equal(AnimationOrTween.Direction.Forward, Played("Panel Tutorial"));
		// The level panel has no ActiveAnimation yet, so Get gives null until SkipTutorial plays
		// it forward.
		Assert.Null(Get<ActiveAnimation>("Panel level 1-10"));
		Do("call MenuController SkipTutorial");
		Assert.Equal(AnimationOrTween.Direction.Reverse, Played("Panel Tutorial"));
		Assert.Equal(AnimationOrTween.Direction.Forward, Played("Panel level 1-10"));
		Load("mainMenu");
		Do("call MenuController CheckTutorial");
		Assert.Null(Get<ActiveAnimation>("Panel Tutorial"));
		Assert.Equal(AnimationOrTween.Direction.Forward, Played("Panel level 1-10"));
		Do("call MenuController tutorial", "wait 1.1");
		Assert.Equal("tutorial", Application.loadedLevelName);
	}

	[Fact]
	public void ChallengeModesAndTheWebLevelOpenThroughLoading()
	{
		string[] choices = { "selectEasy", "selectMedium", "selectHard" };
		for (int mode = 1; mode <= 3; mode++)
		{
			Load("mainMenu");
			Do("call MenuController " + choices[mode - 1], "wait 1.1");
			Assert.Equal("challenge", Application.loadedLevelName);
			Assert.Equal(mode, PlayerPrefs.GetInt("ChallengeMode"));
		}
		Load("mainMenu");
		Do("call MenuController loadWebLevel", "wait 1.1");
		Assert.Equal("levelWEB", Application.loadedLevelName);
	}

	[Fact]
	public void LinksOpenAndThePortalLinkNotOnThePortal()
	{
		foreach (string[] where in new[] { new[] { "mainMenu", "MenuController" }, new[] { "level1", "levelController" }, new[] { "challenge", "Controller" } })
		{
			Load(where[0]);
			Engine.absoluteURL = "";
			Engine.openedURLs.Clear();
			Do("call " + where[1] + " androidLink", "call " + where[1] + " windowsLink", "call " + where[1] + " NGUI_brarevelCheck");
			Assert.Equal(3, Engine.openedURLs.Count);
			Assert.StartsWith("https://play.google.com/", Engine.openedURLs[0]);
			Assert.StartsWith("http://www.windowsphone.com/", Engine.openedURLs[1]);
			// With the page address set to the portal link itself, the portal check opens nothing
			// more.
			Engine.absoluteURL = Engine.openedURLs[2];
			Do("call " + where[1] + " NGUI_brarevelCheck");
			Assert.Equal(3, Engine.openedURLs.Count);
		}
	}

	[Fact]
	public void TrophyPageShowsEarnedTrophiesAndInfoClicksGrantTrophySeven()
	{
		Load("mainMenu");
		Do("call MenuController checkTrophyPage");
		// emptyTrophyN stands for trophy N+1. trophy10, granted when the menu starts, hides
		// emptyTrophy9, and trophy7 later hides emptyTrophy6.
		Assert.False(Shown("emptyTrophy9"));
		Assert.True(Shown("emptyTrophy1"));
		Assert.Equal(0, PlayerPrefs.GetInt("trophy2"));
		for (int i = 1; i <= 4; i++)
			Do("call MenuController infoTrophy");
		Assert.Equal(0, PlayerPrefs.GetInt("trophy7"));
		// Four infoTrophy clicks are not enough but six are; trophyCounter 2 counts trophy10 and
		// trophy7.
		Do("call MenuController infoTrophy", "call MenuController infoTrophy");
		Assert.Equal(1, PlayerPrefs.GetInt("trophy7"));
		Assert.Equal(2, PlayerPrefs.GetInt("trophyCounter"));
		Do("call MenuController checkTrophyPage");
		Assert.False(Shown("emptyTrophy6"));
	}

	[Fact]
	public void ResetProgressGivesBackAFirstRun()
	{
		Load("mainMenu");
		PlayerPrefs.SetInt("level5locked", 0);
		PlayerPrefs.SetFloat("level10score", 12f);
		PlayerPrefs.SetFloat("level20score", 12f);
		PlayerPrefs.SetFloat("level1oneStar", 99f);
		PlayerPrefs.SetInt("tutorialDone", 0);
		// The reset relocks every level past level1 and puts scores back to 200. It restores star
		// times to their seeds (40 for level1, 35 for level20) and sets tutorialDone to 1.
		Do("call MenuController restartSTATS");
		Assert.Equal(1, PlayerPrefs.GetInt("level5locked"));
		Assert.Equal(0, PlayerPrefs.GetInt("level1locked"));
		Assert.Equal(200f, PlayerPrefs.GetFloat("level10score"));
		Assert.Equal(200f, PlayerPrefs.GetFloat("level20score"));
		Assert.Equal(40f, PlayerPrefs.GetFloat("level1oneStar"));
		Assert.Equal(35f, PlayerPrefs.GetFloat("level20oneStar"));
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialDone"));
	}

	[Fact]
	public void OptionsAreSavedFollowedAndShownAgain()
	{
		Load("mainMenu");
		// The slider saves volumeSound and changes the music volume at once, volumeSFX takes its
		// value as an argument, and switching the toggle off saves joystickStatic as 0.
		Do("set volumeSlider 0.4", "call MenuController volumeSFX 0.7", "set joystickToggle off");
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("volumeSound"));
		Assert.Equal(0.4f, MusicManager.Instance.audio.volume);
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("volumeSFX"));
		Assert.Equal(0, PlayerPrefs.GetInt("joystickStatic"));
		Load("mainMenu");
		Assert.Equal(0.4f, Get<UISlider>("volumeSlider").value);
		Assert.False(Get<UIToggle>("joystickToggle").value);
		Do("set joystickToggle on");
		Assert.Equal(1, PlayerPrefs.GetInt("joystickStatic"));
	}

	[Fact]
	public void EasterEggPortraitsAfterSixAndThirteenClicks()
	{
		Load("mainMenu");
		UIPanel egg = Get<UIPanel>("easterEgg");
		// Five ngui_show clicks leave the panel at depth 0, and the sixth raises it to 4 with the
		// first portrait. ngui_showD needs thirteen clicks and shows the second portrait.
		for (int i = 1; i <= 5; i++)
			Do("call easterEgg ngui_show");
		Assert.Equal(0, egg.depth);
		Do("call easterEgg ngui_show");
		Assert.Equal(4, egg.depth);
		Assert.True(Get<UISprite>("portraitOne").enabled);
		Assert.False(Get<UISprite>("portraitTwo").enabled);
		Do("call easterEgg ngui_close");
		Assert.Equal(0, egg.depth);
		for (int i = 1; i <= 12; i++)
			Do("call easterEgg ngui_showD");
		Assert.Equal(0, egg.depth);
		Do("call easterEgg ngui_showD");
		Assert.Equal(4, egg.depth);
		Assert.False(Get<UISprite>("portraitOne").enabled);
		Assert.True(Get<UISprite>("portraitTwo").enabled);
	}

	[Fact]
	public void OneMusicManagerLoopsEachScenesClip()
	{
		Load("mainMenu");
		MusicManager music = MusicManager.Instance;
		string[][] clips = { new[] { "level1", "levels 1-5 music" }, new[] { "level7", "levels 6-10 music" }, new[] { "level15", "levels 1-5 music" },
			new[] { "level16", "levels 6-10 music" }, new[] { "levelWEB", "levels 1-5 music" }, new[] { "challenge", "challenge music" }, new[] { "mainMenu", "menu music" } };
		foreach (string[] clip in clips)
		{
			Load(clip[0]);
			Assert.Same(music, MusicManager.Instance);
			Assert.Equal(clip[1], music.audio.clip.name);
			Assert.True(music.audio.isPlaying && music.audio.loop);
		}
		// The same instance plays every clip: level15 and levelWEB reuse level1's clip and level16
		// reuses level7's. Two MusicManager components are active after these loads, and loading
		// the loading scene neither adds one nor stops the music.
		Assert.Equal(2, Object.FindObjectsOfType(typeof(MusicManager)).Length);
		Load("loading");
		Assert.Equal(2, Object.FindObjectsOfType(typeof(MusicManager)).Length);
		Assert.True(music.audio.isPlaying);
	}
}
