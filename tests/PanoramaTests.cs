/*
 * Drives the play scene, loaded as "Panorama", by entering it from the menu and then tapping,
 * swiping, waiting and calling a few scene components directly. Each test checks the game state,
 * PlayerPrefs, shown objects and printed lines. Play reaches a level by writing the resume keys
 * and tapping continue. PlayWithCheats first buys the full version and turns cheats on. With
 * cheats on, the cheat button finishes the current level at once, so end pop-ups, group endings
 * and the safe can be reached without solving levels. Game and HintsText look their object up by
 * name on every read instead of keeping a reference.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The play scene, driven as a player would through the host.
public class PanoramaTests : GameTest
{
	// Into level n through the menu's resume button, the instructions already seen.
	void Play(int level)
	{
		// firstGame keeps the instructions from opening on entry. saveAvailable and saveLevel make
		// the menu show its resume board for the chosen level.
		PlayerPrefs.SetInt("firstGame", 1);
		PlayerPrefs.SetInt("saveAvailable", 1);
		PlayerPrefs.SetInt("saveLevel", level);
		host.Start("Menu");
		// The two-second wait lets the scene load before any assertion on Panorama.
		Do("tap btn_resumGameContinue", "wait 2");
	}

	// The full version with cheats on, at level n with the navigation bar shown.
	void PlayWithCheats(int level)
	{
		StartFullVersion();
		// The logo hold turns cheats on only in the full version, so StartFullVersion must come
		// first.
		Do("hold gameLogo 5.5");
		Play(level);
		// Opens the navigation bar, from which btn_menu and btn_cheat are tapped.
		Do("tap btn_gamePokazujNawigacyjne", "wait 1");
	}

	static GameScript Game => Obj("game").GetComponent<GameScript>();

	static string HintsText => Obj("hintsCounter").GetComponent<SpriteText>().Text;

	[Fact]
	public void EnteringALevelStoresItShowsTheCluesAndOpensTheInstructionsOnTheFirstGame()
	{
		PlayerPrefs.SetInt("hintCounterLimit", 7);
		host.Start("Menu");
		Do("tap btn_play", "tap btn_chooseLevel", "tap l3", "wait 2");
		Assert.Equal("Panorama", Application.loadedLevelName);
		// Entering level 3 prints its level line and stores it as the level to resume.
		Assert.Contains("Poziom 3", Printed());
		Assert.Equal(1, PlayerPrefs.GetInt("saveAvailable"));
		Assert.Equal(3, PlayerPrefs.GetInt("saveLevel"));
		// All four clue digits start blue.
		Assert.All(Enumerable.Range(1, 4), i => Assert.True(Shown("digit" + i + "_blue")));
		// The hints counter shows the stored limit as text.
		Assert.Equal("7", HintsText);
		// firstGame is unset here, so the instructions open on entry.
		Assert.True(Shown("instructions"));
		Do("tap btn_gamePokazujNawigacyjne", "wait 1", "tap btn_menu");
		// While the instructions are still open, the in-game menu offers no continue button.
		Assert.False(Shown("btn_dalej"));
		Do("wait 1", "tap !!back_instr", "wait 1");
		// Leaving the instructions marks the first game as done, and the menu then offers
		// continue.
		Assert.Equal(1, PlayerPrefs.GetInt("firstGame"));
		Do("tap btn_gamePokazujNawigacyjne", "wait 1", "tap btn_menu");
		Assert.True(Shown("btn_dalej"));
	}

	[Fact]
	public void TheNavigationBarsToggleBetweenShownAndHalfHidden()
	{
		PlayWithCheats(3);
		Assert.True(Shown("btn_menu"));
		Do("tap btn_gamePokazujNawigacyjne", "wait 1");
		Assert.False(Shown("btn_menu"));
		Assert.True(Shown("btn_gamePokazujNawigacyjne"));
		// Finishing the level with the cheat brings up the special bar with btn_nextLevel, which
		// has its own toggle.
		Do("tap btn_gamePokazujNawigacyjne", "wait 1", "tap btn_cheat", "wait 1");
		Assert.True(Shown("btn_nextLevel"));
		Do("tap btn_specialPokazujNawigacyjne", "wait 1");
		Assert.False(Shown("btn_nextLevel"));
		Assert.True(Shown("btn_specialPokazujNawigacyjne"));
		Do("tap btn_specialPokazujNawigacyjne", "wait 1");
		Assert.True(Shown("btn_nextLevel"));
	}

	[Fact]
	public void TheInGameMenuContinuesPicksALevelOrLeavesForTheMenu()
	{
		Play(3);
		Do("tap btn_gamePokazujNawigacyjne", "wait 1", "tap btn_menu");
		Assert.Equal(GameScript.State.Menu, Game.state);
		Do("tap btn_dalej", "wait 1");
		Assert.Equal(GameScript.State.Playing, Game.state);
		Assert.False(Shown("btn_dalej"));
		Do("tap btn_menu", "tap btn_levelSelect", "wait 1");
		Assert.True(Shown("l1"));
		// Group 2 is locked, so tapping choose-level stays on the group board and l15 is not
		// shown.
		Do("tap btn_levelNumberBack", "tap btn_chooseLevelRight", "tap btn_chooseLevel", "wait 1");
		Assert.False(Shown("l15"));
		Assert.True(Shown("btn_chooseLevel"));
		Do("tap btn_chooseLevelLeft", "tap btn_chooseLevel", "tap l5");
		Assert.Contains("Poziom 5", Printed());
		Assert.Equal(5, PlayerPrefs.GetInt("saveLevel"));
		Do("wait 1", "tap btn_menu", "tap btn_mainMenu", "wait 2");
		// Going back to the main menu clears the save, so the menu starts with play rather than
		// resume.
		Assert.Equal(0, PlayerPrefs.GetInt("saveAvailable"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Shown("btn_play") && !Shown("btn_resumGameContinue"));
	}

	[Fact]
	public void TheCheatEndsALevelAndTheNextOneFollows()
	{
		PlayWithCheats(3);
		Do("tap btn_cheat");
		Assert.Equal(1, PlayerPrefs.GetInt("l3"));
		// An ordinary level end shows popEnd0 and clears the save.
		Assert.True(Obj("popEnd0").active);
		Assert.Equal(0, PlayerPrefs.GetInt("saveAvailable"));
		Do("wait 1", "tap btn_popUpOk", "wait 1.5", "tap btn_popUpNextLevel", "wait 2");
		Assert.Contains("Poziom 4", Printed());
		Assert.Equal(4, PlayerPrefs.GetInt("saveLevel"));
		// Drops back to the free version. cheatAreActivated is static, so the cheat still works in
		// the next level.
		GameConfig.IsBought = false;
		Play(12);
		Do("tap btn_gamePokazujNawigacyjne", "wait 1", "tap btn_cheat", "wait 1", "tap btn_popUpOk");
		// In the free version, confirming the end of level 12 shows an interstitial ad.
		Assert.Contains("[ads] show interstitial", Printed());
		Do("wait 1.5", "tap btn_popUpNextLevel", "wait 2");
		// The newline makes sure the next level is 1 and not a number that merely starts with 1.
		// After 12 the free version goes back to level 1.
		Assert.Contains("Poziom 1" + Environment.NewLine, Printed());
		Do("tap btn_cheat", "wait 1", "tap btn_popUpOk");
		// Finishing level 1 shows no interstitial.
		Assert.DoesNotContain("[ads] show interstitial", Printed());
	}

	[Fact]
	public void AGroupsEndPlaysItsAnimationAndTheLastOneOpensTheSafe()
	{
		// With l1 to l13 done, finishing 14 ends the first group and shows popEnd1.
		for (int i = 1; i <= 13; i++)
			PlayerPrefs.SetInt("l" + i, 1);
		PlayWithCheats(14);
		Do("tap btn_cheat", "wait 1");
		Assert.True(Obj("popEnd1").active);
		Do("tap btn_popUpOk", "wait 1.5", "tap btn_popUpNextLevel", "wait 2");
		Assert.Contains("[animation] tryby1 plays", Printed());
		Assert.Equal(1, PlayerPrefs.GetInt("playAnim1"));
		// After the animation, lightLogo1 is set, the logo is drawn, and level 15 begins.
		Do("wait 6");
		Assert.Equal(1, PlayerPrefs.GetInt("lightLogo1"));
		Assert.True(Obj("groupLogoTryby1").renderer.enabled);
		Assert.Contains("Poziom 15", Printed());
		for (int i = 1; i <= 55; i++)
			PlayerPrefs.SetInt("l" + i, 1);
		// Setting showGroup and playAnim for groups 1 to 3 skips their pop-ups and animations, so
		// finishing level 56 goes straight to the last group's ending.
		foreach (string key in new[] { "showGroup", "playAnim" })
			for (int g = 1; g <= 3; g++)
				PlayerPrefs.SetInt(key + g, 1);
		Play(56);
		Do("tap btn_gamePokazujNawigacyjne", "wait 1", "tap btn_cheat", "wait 1.5", "tap btn_popUpOk", "wait 1.5", "tap btn_popUpNextLevel", "wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("gameOver"));
		// The final screen shows the stored "ujm" code. Tapping it returns to the menu with the
		// safe open.
		Assert.Equal(PlayerPrefs.GetString("ujm"), Obj("ujm").GetComponent<SpriteText>().Text);
		Do("wait 12");
		Assert.True(Shown("ujm"));
		Do("tap ujm", "wait 2");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Obj("safeOpen").active);
	}

	[Fact]
	public void TheNextLevelInTheFullVersionStaysInAnUnfinishedGroup()
	{
		PlayWithCheats(3);
		MenuInGameScript menu = Obj("scripts").GetComponent<MenuInGameScript>();
		// Each pair is the current level and the expected next one. With nothing finished, 14, 28
		// and 56 lead to 1, while 20 simply goes to 21.
		foreach (int[] c in new[] { new[] { 14, 1 }, new[] { 20, 21 }, new[] { 28, 1 }, new[] { 56, 1 } })
		{
			ChooseLevelScript.currentLevel = c[0];
			menu.PlayNextLevel();
			Assert.Equal(c[1], ChooseLevelScript.currentLevel);
		}
		for (int i = 1; i <= 14; i++)
			PlayerPrefs.SetInt("l" + i, 1);
		ChooseLevelScript.currentLevel = 14;
		menu.PlayNextLevel();
		// Once l1 to l14 are done, 14 leads on to 15, and "group1" is written as 1.
		Assert.Equal(15, ChooseLevelScript.currentLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("group1"));
	}

	[Fact]
	public void AGroupsEndPopUpShowsOnlyTheFirstTime()
	{
		for (int i = 1; i <= 14; i++)
			PlayerPrefs.SetInt("l" + i, 1);
		// Marking the group pop-up as already seen makes the end of level 14 show the ordinary
		// popEnd0 instead of popEnd1.
		PlayerPrefs.SetInt("showGroup1", 1);
		PlayWithCheats(14);
		Do("tap btn_cheat", "wait 1");
		Assert.True(Obj("popEnd0").active);
		Assert.False(Obj("popEnd1").active);
	}

	[Fact]
	public void TheNoHintsPanelSellsHintsAndTheFullVersion()
	{
		PlayerPrefs.SetInt("hintCounterLimit", 7);
		Play(3);
		NoHintsScript noHints = Obj("noHints").GetComponent<NoHintsScript>();
		noHints.Show();
		// 2.5 seconds lets the panel slide in before its shop button takes taps.
		Do("wait 2.5");
		Assert.True(Obj("btn_shopHints").collider.enabled);
		Do("tap btn_shopHints", "tap btn_shopHints25");
		Assert.Contains("[store] purchase 15hintspack_", Printed());
		Assert.Equal(7, PlayerPrefs.GetInt("hintCounterLimit"));
		IABAndroidManager.purchaseSucceeded();
		// The pack adds 15 to the existing 7, giving 22, and the counter text follows at once.
		Assert.Equal(22, PlayerPrefs.GetInt("hintCounterLimit"));
		Assert.Equal("22", HintsText);
		noHints.Show();
		Do("wait 2.5", "tap btn_noHintsContinue", "wait 2");
		Assert.Equal(GameScript.State.Playing, Game.state);
		// Continuing slides the panel back to y = -40 and resumes play.
		Assert.Equal(-40, noHints.transform.position.y, 1);
		noHints.Show();
		Do("wait 2.5", "tap btn_shopHints", "tap btn_freeYes");
		Assert.False(GameConfig.IsBought);
		IABAndroidManager.purchaseSucceeded();
		Do("wait 2");
		// Buying the unlock from this panel ends in the Menu scene after two seconds.
		Assert.True(GameConfig.IsBought);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheHelpHintsPanelLocksAndClosesEitherWay()
	{
		Play(3);
		HelpHintsScript help = Obj("helpHints").GetComponent<HelpHintsScript>();
		foreach (string answer in new[] { "btn_helpHintsYes", "btn_helpHintsNo" })
		{
			help.Show();
			// Each tap on the lock flips helpHintsLock between 1 and 0.
			Do("wait 2", "tap btn_helpHintsLock");
			Assert.Equal(1, PlayerPrefs.GetInt("helpHintsLock"));
			Do("tap btn_helpHintsLock");
			Assert.Equal(0, PlayerPrefs.GetInt("helpHintsLock"));
			Do("tap " + answer, "wait 2");
			// Both yes and no close the panel to y = -40 and resume play.
			Assert.Equal(-40, help.transform.position.y, 1);
			Assert.Equal(GameScript.State.Playing, Game.state);
		}
	}

	[Fact]
	public void SwipesTurnTheCameraWithinItsLimits()
	{
		Play(3);
		Transform joint = Obj("cameraJoint").transform;
		float before = joint.rotation.eulerAngles.x;
		Do("swipe down");
		// NotEqual with precision 1 needs the angles to differ after rounding to one decimal.
		Assert.NotEqual(before, joint.rotation.eulerAngles.x, 1);
		before = joint.rotation.eulerAngles.x;
		Do("swipe up");
		Assert.NotEqual(before, joint.rotation.eulerAngles.x, 1);
		foreach (string direction in new[] { "down", "up" })
			for (int i = 0; i < 4; i++)
			{
				Do("swipe " + direction, "wait 1");
				// Unity reports eulerAngles.x in 0 to 360, so this range is a pitch between -80.6
				// and -0.05 degrees. Four swipes either way must stay inside it.
				Assert.InRange(joint.rotation.eulerAngles.x, 279.4f, 359.95f);
			}
	}

	[Fact]
	public void OnlyTheLastColourRequestOfAClueDigitFires()
	{
		Play(3);
		LabelScript digit = Obj("digit1").GetComponent<LabelScript>();
		Printed();
		// Asks for green after 0.1 seconds. The half-second wait is enough for the change and its
		// sound.
		digit.SetColor(0.1f, LabelScript.DigitColor.green);
		Do("wait 0.5");
		Assert.True(Shown("digit1_green"));
		Assert.Contains("sfx: zmianaKoloruCyfryPozytywnie", Printed());
		digit.SetColor(0.1f, LabelScript.DigitColor.red);
		Do("wait 0.5");
		Assert.True(Shown("digit1_red"));
		Assert.Contains("sfx: zmianaKoloruCyfryNegatywnie", Printed());
		digit.SetColor(0.1f, LabelScript.DigitColor.blue);
		Do("wait 0.5");
		Assert.True(Shown("digit1_blue"));
		Assert.Contains("sfx: pojawienieCyfry", Printed());
		digit.SetColor(0.1f, LabelScript.DigitColor.green);
		// Two requests in a row leave only the later one in effect: the digit turns red, and the
		// green sound never plays.
		digit.SetColor(0.1f, LabelScript.DigitColor.red);
		Do("wait 0.5");
		Assert.DoesNotContain("Pozytywnie", Printed());
		Assert.True(Shown("digit1_red"));
		Assert.False(Shown("digit1_green"));
	}

	[Fact]
	public void TheBackKeyAsksToQuitInTheChosenLanguage()
	{
		Play(3);
		Do("back");
		Assert.Matches(@"\[alert\] .*Do you really want to quit", Printed());
		Do("answer No", "wait 1");
		Assert.False(Engine.quit);
		PlayerPrefs.SetInt("english", 0);
		// Changed without restarting, yet the next dialog is in Polish, so the language is read
		// each time the back key is pressed.
		PlayerPrefs.SetInt("polish", 1);
		Do("back");
		Assert.Matches(@"\[alert\] .*Czy chcesz", Printed());
		Do("answer Nie", "wait 1");
		Assert.False(Engine.quit);
		Assert.Equal("Panorama", Application.loadedLevelName);
	}

	[Fact]
	public void TheSceneShowsTheFreeOrTheFullVersion()
	{
		Play(3);
		Do("tap btn_gamePokazujNawigacyjne", "wait 1", "tap btn_menu");
		Assert.True(Shown("freeVersionText"));
		Assert.False(Shown("fullVersionText"));
		Assert.True(Obj("shopFree").active && !Obj("shopFull").active);
		// In the scene, the free version parks l13 and l14 at x = -100, as the menu does.
		Assert.Equal(-100, Obj("l13").transform.localPosition.x);
		Assert.Equal(-100, Obj("l14").transform.localPosition.x);
		// Returns to the menu before buying the full version there.
		Do("tap btn_mainMenu", "wait 2");
		StartFullVersion();
		Play(3);
		Do("tap btn_gamePokazujNawigacyjne", "wait 1", "tap btn_menu");
		Assert.True(Shown("fullVersionText"));
		Assert.False(Shown("freeVersionText"));
		Assert.True(Obj("shopFull").active && !Obj("shopFree").active);
		// In the full version l13 sits at x = 10.
		Assert.Equal(10, Obj("l13").transform.localPosition.x);
	}
}
