/*
 * Builds the main menu scene in code: a camera, a root object holding the boards, the buttons,
 * texts and panels on them, and the scripts that are given references to them. Every button made
 * through the local helper is also filed in a dictionary under its bare name. At the end,
 * MenuScript's button array is filled from that dictionary in the order of its Button enum. Every
 * board but board 0 is then switched off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	// The menu: boards under one root that MenuScript moves, each placed so that its target
	// position brings it in front of the camera.
	public static void Menu()
	{
		atlas = new Material("menu atlas") { mainTexture = new Texture { name = "menu atlas" } };
		Camera cam = MainCamera(0);
		GameObject scripts = Obj("scripts", null, 0, 0);
		MenuScript menu = scripts.AddComponent<MenuScript>();
		menu.cam = cam;
		menu.speed = 5;
		menu.menu = Obj("menu", null, 0, 64, -15).transform;
		// Board i sits at local y -boardY[i] under the root at y 64. So board 0 ends at world y 0,
		// level with the camera, board 1 at 32 and board 9 at -32. The Select throws if Boards has
		// more names than this array has entries.
		float[] boardY = { 64, 32, 0, 32, 0, 0, 0, 0, 32, 96 };
		menu.boardsMenu = Enum.GetNames(typeof(MenuScript.Boards)).Select((n, i) => Obj("board_" + n, menu.menu, 0, -boardY[i])).ToArray();
		Transform[] board = menu.boardsMenu.Select(go => go.transform).ToArray();
		Dictionary<string, ObserverCollider> b = new Dictionary<string, ObserverCollider>();
		// Files each button under its bare name while the object itself is named btn_ plus that
		// name; a second call with the same name replaces the earlier entry.
		Func<string, int, float, float, ObserverCollider> button = (n, i, x, y) => b[n] = Button("btn_" + n, board[i], x, y);

		// main
		Transform main = board[0];
		menu.cheatActivator = Sprite("gameLogo", main, 0, 12).AddComponent<ObserverCollider>();
		Box(menu.cheatActivator.gameObject, 6, 3);
		button("play", 0, 0, 6);
		button("options", 0, 0, 0);
		button("instructions", 0, 0, -6);
		menu.languageEnglish = new Renderer[3];
		menu.languageGerman = new Renderer[3];
		menu.languagePolish = new Renderer[3];
		// Rows follow labelled's order, and columns follow the English, German, Polish order that
		// Texts suffixes with _en, _de, _pl, so languageGerman[1] ends up as the Optionen text.
		string[][] labels = { new[] { "Play", "Spielen", "Graj" }, new[] { "Options", "Optionen", "Opcje" }, new[] { "Instructions", "Anleitung", "Instrukcja" } };
		string[] labelled = { "play", "options", "instructions" };
		for (int i = 0; i < 3; i++)
		{
			Renderer[] t = Texts(labelled[i] + "Text", b[labelled[i]].transform, 0, 0, labels[i]);
			menu.languageEnglish[i] = t[0];
			menu.languageGerman[i] = t[1];
			menu.languagePolish[i] = t[2];
		}
		menu.textForFullVersion = new[] { Text("fullVersionText", main, -18, 13, "Full version").gameObject };
		menu.textForFreeVersion = new[] { Text("freeVersionText", main, -18, 13, "Free version").gameObject };

		// the four panels at the right: more games, the safe, the hints shop, tell a friend
		string[] panel = { "more", "safe", "shop", "tell" };
		string[] panelButton = { "giftMenu", "safeMenu", "shopHints", "tellFriend" };
		menu.menuItemScript = new MenuItemScript[4];
		for (int i = 0; i < 4; i++)
		{
			// Panels stack down the right edge at y 9, 3, -3 and -9. Each hides 12 units further
			// right, at x 30, and only the hints shop panel, index 2, gets delayHintsShop.
			MenuItemScript item = Sprite("panel_" + panel[i], main, 18, 9 - 6 * i, -1).AddComponent<MenuItemScript>();
			item.showPos = item.transform.localPosition;
			item.hidePos = item.showPos + new Vector3(12, 0, 0);
			item.delay = 1;
			item.speed = 6;
			item.delayHintsShop = i == 2;
			// The panel's button is drawn by the panel sprite: its own renderer is switched off,
			// and its collider is handed to the panel script.
			b[panelButton[i]] = Button("btn_" + panelButton[i], item.transform, 0, 0);
			b[panelButton[i]].renderer.enabled = false;
			item.collChild = b[panelButton[i]].collider;
			menu.menuItemScript[i] = item;
		}
		menu.more = Obj("more", menu.menuItemScript[0].transform, 0, 0);
		menu.moreLang = Texts("moreText", menu.more.transform, 0, 1.5f, "More games", "Mehr Spiele", "Więcej gier");
		foreach (Renderer r in menu.moreLang)
			r.enabled = false;
		menu.moreButton = new[] { Hidden("moreGlow", menu.more.transform, 0, 0) };
		menu.more.SetActiveRecursively(false);

		menu.safeFreeVersion = Text("safeFree", main, -12, 0, "The safe opens in the full version").gameObject;
		menu.safeUnfinished = Text("safeLocked", main, -12, 0, "Finish all levels to open the safe").gameObject;
		menu.safeFinished = Text("safeOpen", main, -12, 2, "Your secret code:").gameObject;
		menu.secretCode = Text("secretCode", menu.safeFinished.transform, 0, -3, "");
		foreach (GameObject go in new[] { menu.safeFreeVersion, menu.safeUnfinished, menu.safeFinished })
			go.SetActiveRecursively(false);

		// the shop, drawn at no height until it opens
		menu.shopJoint = Sprite("shop", main, 0, 0, -2);
		menu.shopJoint.transform.localScale = new Vector3(1, 0, 1);
		menu.shopBgFullVersion = Sprite("shopFull", menu.shopJoint.transform, 0, 0);
		b["shopHints25"] = Button("btn_shopHints25", menu.shopBgFullVersion.transform, -5, 2);
		b["shopHints50"] = Button("btn_shopHints50", menu.shopBgFullVersion.transform, 5, 2);
		menu.shopBgFreeVersion = Sprite("shopFree", menu.shopJoint.transform, 0, 0);
		Text("unlockText", menu.shopBgFreeVersion.transform, 0, 5, "Unlock all levels?");
		b["freeNo"] = Button("btn_freeNo", menu.shopBgFreeVersion.transform, -5, -2);
		b["freeYes"] = Button("btn_freeYes", menu.shopBgFreeVersion.transform, 5, -2);
		menu.restoreRoot = Obj("restoreRoot", menu.shopJoint.transform, 0, 0);
		b["restore"] = Button("btn_restore", menu.restoreRoot.transform, 0, -10);
		foreach (string n in new[] { "shopHints25", "shopHints50", "freeNo", "freeYes", "restore" })
			b[n].collider.enabled = false;
		// This back button hangs on main rather than in the shop, so the shop's zero scale leaves
		// it untouched. At z -2.2 it sits 0.2 nearer the camera than the shop.
		b["shopHintsBack"] = Button("btn_shopHintsBack", main, 0, -20, -2.2f);

		menu.gift = Obj("gift", main, -10, -10);
		b["giftNo"] = Button("btn_giftNo", menu.gift.transform, -3, 0);
		b["giftYes"] = Button("btn_giftYes", menu.gift.transform, 3, 0);
		menu.gift.SetActiveRecursively(false);
		menu.cheat = Obj("cheat", main, -20, 0);
		string[] unlock = { "unlockStarter", "unlockTrainee", "unlockSpecialist", "unlockProfessional" };
		for (int i = 0; i < 4; i++)
			b[unlock[i]] = Button("btn_" + unlock[i], menu.cheat.transform, 0, 9 - 4 * i);
		menu.cheat.SetActiveRecursively(false);
		menu.reloadLevel = Text("reloadLevel", main, 0, -12, "Restart the game to play the full version").gameObject;
		menu.reloadLevel.active = false;

		RotateGearsScript gears = Obj("gears", main, -18, -12).AddComponent<RotateGearsScript>();
		gears.speed = 180;
		gears.gears = new[] { Sprite("gear1", gears.transform, 0, 0).transform, Sprite("gear2", gears.transform, 3, -1).transform, Sprite("gear3", gears.transform, 6, 0).transform };
		menu.rotateScript = gears;
		LightStreamScript stream = Sprite("lightStream", main, 0, -14).AddComponent<LightStreamScript>();
		stream.przesuniecie = new Vector3(0.05f, 0, 0);
		stream.lewa = -20;
		stream.prawa = 20;
		Renderer[] ropes = { Sprite("rope1", main, -10, 14).renderer, Sprite("rope2", main, 10, 14).renderer };
		TextMesh copyright = Sprite("copyright", main, 16, -14).AddComponent<TextMesh>();
		copyright.text = "(c) 2012";
		// Sprite already gave this object a renderer with the atlas, so its material is swapped
		// for a font material; Host.Shown labels such objects by their TextMesh text.
		copyright.renderer.sharedMaterial = new Material("font material");
		copyright.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		TextMesh version = Sprite("version", main, 16, -15).AddComponent<TextMesh>();
		version.text = "v1.0";
		version.renderer.sharedMaterial = new Material("small font material");

		// level groups and levels
		button("chooseLevelRight", 1, 15, 0);
		button("chooseLevelLeft", 1, -15, 0);
		button("chooseLevel", 1, 0, -0.2f);
		button("chooseLevelBack", 1, 0, -12);
		menu.okienkaPoziomow = Sprite("levelWindows", board[1], 0, 10).AddComponent<Animation2D>();
		menu.okienkaPoziomow.frameCount = 4;
		button("levelNumberBack", 2, 0, -12);
		// The loading overlay starts inactive and is given Panorama as nameLoadingLevel, the name
		// Host registers that scene under.
		GameObject loadLevel = LoadLevel(0, "Panorama");
		// Group buttons go on board 1 and the per-group level icons on board 2, so both go
		// inactive with those boards at the end.
		menu.chooseLevelScript = Picker(cam, board[1], board[2], loadLevel);

		// options, sounds, language
		button("sound", 3, 0, 8);
		button("language", 3, 0, 4);
		button("credits", 3, 0, 0);
		button("resetGame", 3, 0, -4);
		button("fullScreen", 3, 0, -8);
		menu.fullScreenBox = Hidden("fullScreenBox", board[3], 3, -8);
		button("optionsBack", 3, 0, -12);
		string[] sound = { "Music", "Dialogues", "Sounds" };
		menu.soundSettings = new Renderer[6];
		for (int i = 0; i < 3; i++)
		{
			// Sound row i has On at x -6 and Off at x 6, at y 6 - 6i, with its mark 2 above. Marks
			// fill soundSettings with on at 2i and off at 2i+1, so for Dialogues, i = 1, the
			// buttons are at y 0, the marks at y 2 and in slots 2 and 3.
			button("sound" + sound[i] + "On", 4, -6, 6 - 6 * i);
			button("sound" + sound[i] + "Off", 4, 6, 6 - 6 * i);
			menu.soundSettings[2 * i] = Hidden(sound[i].ToLower() + "OnMark", board[4], -6, 8 - 6 * i);
			menu.soundSettings[2 * i + 1] = Hidden(sound[i].ToLower() + "OffMark", board[4], 6, 8 - 6 * i);
		}
		button("soundsBack", 4, 0, -12);
		button("languageEnglish", 5, -10, 0);
		button("languageGerman", 5, 0, 0);
		button("languagePolish", 5, 10, 0);
		button("languageBack", 5, 0, -12);

		// credits: a scroller with the credits in English, German and Polish
		button("creditsBack", 6, 0, -12);
		// The top and bottom limits at y 13 and -10 go to every caption's
		// CreditsHideCaptionScript; the scroller itself starts lower, at y -20, with its script
		// disabled.
		Transform top = Obj("creditsTop", board[6], 0, 13).transform, bottom = Obj("creditsBottom", board[6], 0, -10).transform;
		menu.scrollerLinearMoveScript = Obj("scroller", board[6], 0, -20).AddComponent<ScrollerLinearMoveScript>();
		menu.scrollerLinearMoveScript.cam = cam;
		menu.scrollerLinearMoveScript.speedStep = 0.05f;
		menu.scrollerLinearMoveScript.enabled = false;
		menu.scroller = menu.scrollerLinearMoveScript.transform;
		string[][] credits = { new[] { "Credits", "Programming", "Graphics" }, new[] { "Credits", "Programmierung", "Grafik" }, new[] { "Credits", "Programowanie", "Grafika" } };
		string[] lang = { "en", "de", "pl" };
		for (int l = 0; l < 3; l++)
		{
			Transform text = Obj("credits_" + lang[l], menu.scroller, 0, 0).transform;
			for (int i = 0; i < 3; i++)
			{
				// Captions after the first are named from the English row, lowercased, plus the
				// language suffix, as programming_de, while their text comes from that language's
				// row. The three language groups overlap at the scroller's origin, each caption 4
				// below the last.
				SpriteText caption = Text((i == 0 ? "Caption_" : credits[0][i].ToLower() + "_") + lang[l], text, 0, -4 * i, credits[l][i]);
				Box(caption.gameObject, 8, 2);
				CreditsHideCaptionScript hide = caption.gameObject.AddComponent<CreditsHideCaptionScript>();
				hide.upperLimitObject = top;
				hide.lowerLimitObject = bottom;
			}
		}

		// reset game
		button("resetGameNo", 7, -6, 0);
		button("resetGameYes", 7, 6, 0);
		button("resetGameOk", 7, 0, -6);
		button("resetGameBack", 7, 0, -12);
		menu.resetSettings = new[] { Text("resetSure", board[7], 0, 6, "All progress will be lost").renderer, Text("resetQuestion", board[7], 0, 6, "Reset the game?").renderer };

		// instructions: four pages with arrows
		InstructionsScript instructions = board[8].gameObject.AddComponent<InstructionsScript>();
		// Page 1 stands at x 0; pages 2 to 4 wait at x 12.5, squeezed to a tenth of their width.
		instructions.button = Enumerable.Range(1, 4).Select(i => Text("page" + i, board[8], i == 1 ? 0 : 12.5f, 0, "How to play " + i + "/4").transform).ToArray();
		foreach (Transform page in instructions.button.Skip(1))
			page.localScale = new Vector3(0.1f, 1, 1);
		button("instructionsRight", 8, 20, 0);
		button("instructionsLeft", 8, -20, 0);
		instructions.rightArrow = b["instructionsRight"].renderer;
		instructions.leftArrow = b["instructionsLeft"].renderer;
		// This button is named !!back_instr rather than btn_instructionsBack, but it is still
		// filed under instructionsBack, so the button array and the customizer find it; Host's tap
		// needs the object name.
		b["instructionsBack"] = Button("!!back_instr", board[8], 0, -12);
		instructions.przyciskBack = b["instructionsBack"].gameObject;
		menu.blinkScript = Sprite("rightArrowHint", board[8], 20, 3).AddComponent<BlinkScript>();
		instructions.rightArrowBlink = menu.blinkScript.gameObject;
		menu.instructionsScript = instructions;
		menu.instructionsTrans = board[8];

		// resume
		Text("resumeText", board[9], 0, 6, "Continue the last game?");
		button("resumGameContinue", 9, -6, 0);
		button("resumGameCancel", 9, 6, 0);

		// Every name in MenuScript.Button must be a key of b by now, or the lookup throws
		// KeyNotFoundException; the array follows the enum's order, not the order the buttons were
		// made in.
		menu.buttons = Enum.GetNames(typeof(MenuScript.Button)).Select(n => b[n]).ToArray();
		// Starting at 1 leaves only the main board active; the children of the others, picker
		// groups and level icons included, go inactive with them.
		for (int i = 1; i < board.Length; i++)
			board[i].gameObject.SetActiveRecursively(false);

		MenuCustomizerScript customizer = scripts.AddComponent<MenuCustomizerScript>();
		customizer.boards = board;
		customizer.otherScale = menu.menuItemScript.Select(m => m.transform).ToArray();
		customizer.backButton = new[] { "chooseLevelBack", "levelNumberBack", "optionsBack", "soundsBack", "languageBack", "creditsBack", "resetGameBack", "instructionsBack" }.Select(n => b[n].transform).ToArray();
		customizer.ropeTrans = ropes;
		customizer.otherTrans = new[] { b["play"].transform, b["options"].transform, b["instructions"].transform, menu.menuItemScript[2].transform };
		FontCustomizerScript fonts = scripts.AddComponent<FontCustomizerScript>();
		fonts.lowFont = new Font { name = "low font" };
		fonts.mat = new Material("low font material");
		PrepareAtlasesScript atlases = scripts.AddComponent<PrepareAtlasesScript>();
		atlases.m1 = atlas;
		Sfx();
		Obj("dateVerification", null, 0, 0).AddComponent<DateVerification>();
	}
}
