/*
 * Drives the Menu scene through the shared host with taps, swipes, holds, waits and the back key,
 * then checks which objects show, what PlayerPrefs hold and what the engine prints. Each test
 * begins from the state GameTest's constructor sets, and several call host.Start again after
 * writing PlayerPrefs so the menu reads them on load. StartFullVersion reaches the paid version.
 * Calling Printed before an action drops earlier output, so the next assertion sees only that
 * action's lines. Static values such as ChooseLevelScript.currentLevel and the MenuScript flags
 * are shared across tests, and the assembly runs its tests one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Goes from the main board to the language board, taps the button whose name ends in the given
	/// word, and backs out twice, so the main board is shown afterwards.
	/// </summary>
	void Language(string name)
	{
		Do("tap btn_options", "tap btn_language", "tap btn_language" + name, "tap btn_languageBack", "tap btn_optionsBack");
	}

	/// <summary>
	/// Checks only whether the object's renderer is enabled, not whether Host lists the object as
	/// shown; the group locks, logos and done markers are checked this way.
	/// </summary>
	static bool Drawn(string name)
	{
		return Obj(name).renderer.enabled;
	}

	[Fact]
	public void ButtonsAndSwipesMoveBetweenBoards()
	{
		host.Start("Menu");
		Do("tap btn_play");
		Assert.True(Shown("btn_chooseLevel"));
		Assert.False(Shown("btn_play"));
		Do("tap btn_chooseLevelBack", "tap btn_options");
		Assert.True(Shown("btn_sound"));
		Do("tap btn_optionsBack", "tap btn_instructions");
		Assert.True(Shown("page1"));
		Do("tap !!back_instr");
		Assert.True(Shown("btn_play"));
		Do("swipe down");
		Assert.True(Shown("btn_chooseLevel"));
		Do("swipe down");
		Assert.True(Shown("btn_levelNumberBack"));
		Do("swipe up");
		Assert.True(Shown("btn_chooseLevel"));
		// A swipe that begins on btn_options must not count as a tap on it: the main board stays
		// and the options board never opens.
		Do("swipe up", "swipe left btn_options");
		Assert.True(Shown("btn_play"));
		Assert.False(Shown("btn_sound"));
	}

	[Fact]
	public void LevelGroupsWrapOpenWithProgressAndLoadTheLevel()
	{
		host.Start("Menu");
		// Left from the first group wraps to group 4. Two taps right then go 4, 1, 2.
		Do("tap btn_play", "tap btn_chooseLevelLeft");
		Assert.True(Shown("group4"));
		Assert.False(Shown("group1"));
		// Group 2 is still locked, so tapping choose-level keeps the group board and the
		// level-number board stays hidden.
		Do("tap btn_chooseLevelRight", "tap btn_chooseLevelRight", "tap btn_chooseLevel");
		Assert.True(Shown("group2"));
		Assert.True(Shown("btn_chooseLevel"));
		Assert.False(Shown("btn_levelNumberBack"));
		Assert.False(Obj("l15").collider.enabled);

		// Marking l1 to l14 done is what unlocks group 2 here: after the restart its lock sprite
		// is no longer drawn and its level l16 can be entered.
		for (int i = 1; i <= 14; i++)
			PlayerPrefs.SetInt("l" + i, 1);
		host.Start("Menu");
		Assert.True(Drawn("groupLogo1"));
		Assert.False(Drawn("groupLock2"));
		Do("tap btn_play", "tap btn_chooseLevelRight", "tap btn_chooseLevel", "tap l16", "wait 2");
		// Entering l16 writes 1 under "group1" and leaves "group0" at 0.
		Assert.Equal(1, PlayerPrefs.GetInt("group1"));
		Assert.Equal(0, PlayerPrefs.GetInt("group0"));
		Assert.Equal(16, ChooseLevelScript.currentLevel);
		Assert.Equal("Panorama", Application.loadedLevelName);
	}

	[Fact]
	public void MusicAndSoundsSwitchOffAndOn()
	{
		host.Start("Menu");
		Do("tap btn_options", "tap btn_sound");
		// Drops the output of opening the sound board, so the asserts below see only the switch
		// taps.
		Printed();
		Do("tap btn_soundMusicOff", "tap btn_soundSoundsOff");
		Assert.Contains("[audio] music: music off", Printed());
		// The default of 1 makes these asserts fail if the key was never written, because a
		// missing key would otherwise read as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
		Do("tap btn_soundsBack", "tap btn_sound");
		// With sounds off, backing out and reopening the board plays no effect.
		Assert.DoesNotContain("[audio] sfx:", Printed());
		Do("tap btn_soundMusicOn", "tap btn_soundSoundsOn", "tap btn_soundsBack");
		string printed = Printed();
		Assert.Contains("[audio] music: music on", printed);
		// Once sounds are back on, the back tap plays its effect again.
		Assert.Contains("[audio] sfx: przyciskBack", printed);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void LanguageFollowsTheSystemThenTheButtons()
	{
		// Set before the first start, so the menu picks its language from the system and stores it
		// under the "german" key.
		Application.systemLanguage = SystemLanguage.German;
		host.Start("Menu");
		Assert.Equal(1, PlayerPrefs.GetInt("german"));
		Assert.True(Shown("playText_de"));
		Language("Polish");
		Assert.True(Shown("playText_pl"));
		// Exactly one of the three language flags is 1 after each switch.
		Assert.Equal(new[] { 0, 0, 1 }, new[] { PlayerPrefs.GetInt("english"), PlayerPrefs.GetInt("german"), PlayerPrefs.GetInt("polish") });
		Language("English");
		Assert.True(Shown("playText_en"));
		Assert.False(Shown("playText_pl"));
		Assert.Equal(new[] { 1, 0, 0 }, new[] { PlayerPrefs.GetInt("english"), PlayerPrefs.GetInt("german"), PlayerPrefs.GetInt("polish") });
	}

	[Fact]
	public void CreditsScrollFasterWhenHeldLoopAndReset()
	{
		host.Start("Menu");
		Do("tap btn_options", "tap btn_credits");
		Assert.True(Obj("credits_en").active);
		Assert.False(Obj("credits_de").active);
		Transform scroller = Obj("scroller").transform;
		float y0 = scroller.localPosition.y;
		Do("wait 1");
		float y1 = scroller.localPosition.y;
		Do("hold Caption_en 1");
		float y2 = scroller.localPosition.y;
		Assert.True(y1 > y0);
		// Holding the caption for a second must move the scroller more than three times as far as
		// a plain second does. For example, if the first second moves it 2 units, the held second
		// must move it more than 6.
		Assert.True(y2 - y1 > 3 * (y1 - y0));
		Do("wait 30");
		// After 30 seconds the scroller is still within -20 to 42, so it has looped back rather
		// than run off.
		Assert.InRange(scroller.localPosition.y, -20f, 42f);
		Do("tap btn_creditsBack");
		// Leaving the credits puts the scroller back at its start height of -20.
		Assert.Equal(-20f, scroller.localPosition.y);
	}

	[Fact]
	public void ResetGameClearsProgressAndRelocksGroups()
	{
		for (int i = 1; i <= 14; i++)
			PlayerPrefs.SetInt("l" + i, 1);
		PlayerPrefs.SetInt("group1", 1);
		host.Start("Menu");
		Assert.False(Drawn("groupLock2"));
		Do("tap btn_options", "tap btn_resetGame", "tap btn_resetGameYes", "tap btn_resetGameOk");
		// A default of -1 tells a deleted key apart from one set to 0. "Trainee" is checked too,
		// although this test never wrote it.
		Assert.Equal(-1, PlayerPrefs.GetInt("l1", -1));
		Assert.Equal(-1, PlayerPrefs.GetInt("Trainee", -1));
		Assert.Equal(-1, PlayerPrefs.GetInt("group1", -1));
		Assert.True(Drawn("groupLock2"));
		// After the confirmation the options board is shown again.
		Assert.True(Shown("btn_sound"));
	}

	[Fact]
	public void InstructionsPageWithArrowsAndSwipes()
	{
		host.Start("Menu");
		Do("tap btn_instructions");
		InstructionsScript pages = Obj("board_instructions").GetComponent<InstructionsScript>();
		Assert.False(Shown("btn_instructionsLeft"));
		Do("tap btn_instructionsRight", "swipe left");
		// currentInstruction counts from 0. A right tap and a left swipe take it from 0 to 2.
		Assert.Equal(2, pages.currentInstruction);
		Assert.True(Shown("btn_instructionsLeft"));
		Do("swipe left", "tap btn_instructionsRight");
		// At page 3 the right arrow is hidden, so the extra right tap leaves the page at 3.
		Assert.Equal(3, pages.currentInstruction);
		Assert.False(Shown("btn_instructionsRight"));
		Do("swipe right", "tap btn_instructionsLeft");
		Assert.Equal(1, pages.currentInstruction);
		Assert.True(Shown("btn_instructionsRight"));
		Do("swipe right");
		Assert.Equal(0, pages.currentInstruction);
		Assert.False(Shown("btn_instructionsLeft"));
		// with three pages, back from the last to the middle one shows the right arrow again
		Do("tap !!back_instr");
		// Cutting the script's button array to three entries gives the board three pages, 0 to 2.
		// The board reopens on page 0, so two right taps reach the last page.
		pages.button = pages.button.Take(3).ToArray();
		Do("tap btn_instructions", "tap btn_instructionsRight", "tap btn_instructionsRight");
		Assert.False(Shown("btn_instructionsRight"));
		Do("tap btn_instructionsLeft");
		Assert.Equal(1, pages.currentInstruction);
		Assert.True(Shown("btn_instructionsRight"));
	}

	[Fact]
	public void StoreUnlocksAndSellsHintsOnlyWhenPaid()
	{
		host.Start("Menu");
		Printed();
		// Without purchaseSucceeded the unlock purchase ends as not paid, and restore finds
		// nothing to restore.
		Do("tap btn_shopHints", "tap btn_freeYes", "tap btn_shopHints", "tap btn_restore");
		string printed = Printed();
		Assert.Contains("[store] purchase unlock_", printed);
		Assert.Contains(": not paid", printed);
		Assert.Contains("[store] restore: no purchases found", printed);
		Assert.False(GameConfig.IsBought);
		Assert.False(Obj("reloadLevel").active);
		Do("tap btn_shopHints", "tap btn_freeYes");
		// Completing the purchase from the test shows reloadLevel at once, with no restart.
		IABAndroidManager.purchaseSucceeded();
		Assert.True(GameConfig.IsBought);
		Assert.True(Shown("reloadLevel"));

		StartFullVersion();
		Do("tap btn_shopHints", "tap btn_shopHints25");
		Assert.Contains("[store] purchase 15hintspack_", Printed());
		Assert.Equal(0, PlayerPrefs.GetInt("hintCounterLimit"));
		IABAndroidManager.purchaseSucceeded();
		// The pack adds 15 only on success: the limit goes from 0 to 15.
		Assert.Equal(15, PlayerPrefs.GetInt("hintCounterLimit"));
	}

	[Fact]
	public void SafeShowsWhatTheVersionAndProgressAllow()
	{
		host.Start("Menu");
		Do("tap btn_safeMenu");
		Assert.True(Shown("safeFree"));
		Do("tap btn_safeMenu");
		// A second tap on the safe button hides the pop-up again.
		Assert.False(Shown("safeFree"));
		StartFullVersion();
		Do("tap btn_safeMenu");
		Assert.True(Shown("safeLocked"));
		Assert.False(Shown("safeOpen"));
		PlayerPrefs.SetInt("gameOver", 1);
		host.Start("Menu");
		Do("tap btn_safeMenu");
		// gameOver is read when the menu starts, so the restart is what turns the locked safe into
		// the open one.
		Assert.True(Shown("safeOpen"));
		Do("tap btn_safeMenu");
		Assert.False(Shown("safeOpen"));
	}

	[Fact]
	public void MoreGamesAsksTheAdsEachTime()
	{
		host.Start("Menu");
		Printed();
		Do("tap btn_giftMenu");
		Assert.Contains("[ads] show more apps, closed", Printed());
		Do("tap btn_giftMenu");
		// Each tap asks the ads service again.
		Assert.Contains("[ads] show more apps", Printed());
	}

	[Fact]
	public void CheatsOnlyInTheFullVersion()
	{
		host.Start("Menu");
		// In the free version a 5.5 second hold on the logo changes nothing.
		Do("hold gameLogo 5.5");
		Assert.False(MenuScript.cheatAreActivated);
		Assert.False(Obj("cheat").active);
		StartFullVersion();
		Printed();
		Do("hold gameLogo 5.5");
		// This output includes the full-version hold and is checked below for exceptions.
		string printed = Printed();
		Assert.True(MenuScript.cheatAreActivated);
		Assert.True(Obj("cheat").active);
		// The starter unlock marks levels 1 to 13 done and draws the first done marker.
		Do("tap btn_unlockStarter");
		for (int i = 1; i <= 13; i++)
			Assert.Equal(1, PlayerPrefs.GetInt("l" + i));
		Assert.True(Drawn("done1"));
		Assert.DoesNotContain("Exception", printed);
	}

	[Fact]
	public void ResumeContinuesOrCancels()
	{
		PlayerPrefs.SetInt("saveAvailable", 1);
		PlayerPrefs.SetInt("saveLevel", 5);
		host.Start("Menu");
		// The saved game replaces the play button with the resume board.
		Assert.True(Shown("btn_resumGameContinue"));
		Assert.False(Shown("btn_play"));
		Do("tap btn_resumGameContinue", "wait 2");
		Assert.Equal("Panorama", Application.loadedLevelName);
		Assert.Equal(5, ChooseLevelScript.currentLevel);
		// Rewritten before the restart so the resume board appears again, whatever the level load
		// left in this key.
		PlayerPrefs.SetInt("saveAvailable", 1);
		host.Start("Menu");
		Do("tap btn_resumGameCancel");
		Assert.True(Shown("btn_play"));
		Assert.False(Shown("btn_resumGameContinue"));
	}

	[Fact]
	public void TellAFriendWritesInTheChosenLanguage()
	{
		host.Start("Menu");
		Printed();
		Do("tap btn_tellFriend");
		// The recipient is empty, and only the start of the subject, which changes with the
		// language, is checked.
		Assert.Contains("[e-mail] to:  subject: Check out", Printed());
		// The language picked with the buttons holds for later taps of the same menu.
		Language("German");
		Do("tap btn_tellFriend");
		Assert.Contains("[e-mail] to:  subject: Spiele", Printed());
		Language("Polish");
		Do("tap btn_tellFriend");
		Assert.Contains("[e-mail] to:  subject: Zagraj", Printed());
	}

	[Fact]
	public void BackKeyAsksBeforeQuitting()
	{
		host.Start("Menu");
		Printed();
		Do("back");
		Assert.Contains("Do you really want to quit", Printed());
		// Answering No, and backing out of the dialog with cancel, both leave the game running.
		Do("answer No", "back", "cancel", "wait 1");
		Assert.False(Engine.quit);
		Do("back", "answer Yes");
		Assert.True(Engine.quit);
		host.Start("Menu");
		Language("German");
		Printed();
		Do("back");
		Assert.Contains("Willst du", Printed());
		// The German dialog is answered with its own word for yes.
		Do("answer Ja");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SecretCodeIsMadeOnceAndShown()
	{
		host.Start("Menu");
		string code = PlayerPrefs.GetString("ujm");
		// The code is made on the first start, stored under "ujm" in lower case and shown in the
		// secretCode text.
		Assert.NotEmpty(code);
		Assert.Equal(code.ToLowerInvariant(), code);
		Assert.Equal(code, Obj("secretCode").GetComponent<SpriteText>().Text);
		host.Start("Menu");
		// A second start reuses the stored code and does not make a new one.
		Assert.Equal(code, PlayerPrefs.GetString("ujm"));
		Assert.Equal(code, Obj("secretCode").GetComponent<SpriteText>().Text);
	}

	[Fact]
	public void FreeAndFullVersionsStartDifferently()
	{
		host.Start("Menu");
		Assert.True(Shown("freeVersionText"));
		Assert.True(Obj("shopFree").active);
		Assert.False(Obj("shopFull").active);
		// The free version parks l13 and l14 at x = -100.
		Assert.Equal(-100f, Obj("l13").transform.localPosition.x);
		Assert.Equal(-100f, Obj("l14").transform.localPosition.x);
		StartFullVersion();
		Assert.True(Shown("fullVersionText"));
		Assert.False(Shown("freeVersionText"));
		Assert.True(Obj("shopFull").active);
		Assert.False(Obj("shopFree").active);
		// The full version moves l13 to the same x as l6.
		Assert.Equal(Obj("l6").transform.localPosition.x, Obj("l13").transform.localPosition.x);
	}

	[Fact]
	public void BoardsFitOnlyAThreeByTwoScreen()
	{
		host.Start("Menu");
		// The third argument rounds both values to that many decimals before comparing. On a
		// 960x640 (3:2) screen the main board is scaled to 1.18.
		Assert.Equal(1.18f, Obj("board_main").transform.localScale.x, 3);
		Do("tap btn_instructions", "wait 1");
		// After a one-second wait the instruction board has grown to 1.56; going back shrinks it
		// to 1.18 again.
		Assert.Equal(1.56f, Obj("board_instructions").transform.localScale.x, 2);
		Do("tap !!back_instr", "wait 1");
		Assert.Equal(1.18f, Obj("board_instructions").transform.localScale.x, 2);

		Screen.width = 1024;
		Screen.height = 768;
		host.Start("Menu");
		// On a 1024x768 (4:3) screen neither board is scaled, and both stay at 1.
		Assert.Equal(1f, Obj("board_main").transform.localScale.x);
		Do("tap btn_instructions", "wait 1");
		Assert.Equal(1f, Obj("board_instructions").transform.localScale.x);
	}
}
