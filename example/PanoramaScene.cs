/*
 * Builds the play scene in code, with the camera at x 1 and most top-level objects placed at x 1
 * to match it. GameScript and MenuInGameScript are wired to each other and share the level picker,
 * the pop-up, the navigation bar and the instructions. Panels wait 40 below the camera's centre,
 * and the in-game menu boards stand above it in steps of 32. As in the menu scene, buttons are
 * filed by bare name and gathered into the script's array in enum order at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	// The play scene: the board with its clue digits and navigation bar in front of the camera; the
	// panels wait below the screen until they slide in; the in-game menu's boards stand above it.
	public static void Panorama()
	{
		// Replaced before any Sprite call, so this scene's sprites take the game atlas rather than
		// the menu's.
		atlas = new Material("game atlas") { mainTexture = new Texture { name = "game atlas" } };
		Camera cam = MainCamera(1);
		cam.orthographicSize = 12;
		GameScript game = Obj("game", null, 1, 0).AddComponent<GameScript>();
		MenuInGameScript menu = Obj("scripts", null, 1, 0).AddComponent<MenuInGameScript>();
		Dictionary<string, ObserverCollider> b = new Dictionary<string, ObserverCollider>();
		Func<string, Transform, float, float, ObserverCollider> button = (n, parent, x, y) => b[n] = Button("btn_" + n, parent, x, y);
		game.menuInGameScript = menu;
		menu.gameScript = game;
		menu.speed = 5;

		// The joint is tilted 330 degrees about x and holds a child 10 back, a plain object with
		// no Camera on it.
		CameraScript look = Obj("cameraJoint", null, 1, 0).AddComponent<CameraScript>();
		look.transform.rotation = Quaternion.Euler(330, 0, 0);
		look.camera3dJoint = look.transform;
		look.speed = 5;
		Obj("Main Camera 3D", look.transform, 0, 0, -10);
		menu.cameraScript = look;

		// Only the first material is put on the board here; the digits material is held only in
		// game.materials.
		game.materials = new[] { new Material("board") { mainTexture = new Texture { name = "board" } }, new Material("board digits") { mainTexture = new Texture { name = "board digits" } } };
		game.plansza = Sprite("plansza", null, 1, 0, 0).transform;
		game.plansza.renderer.sharedMaterial = game.materials[0];
		game.cyfry = new LabelScript[4];
		for (int i = 0; i < 4; i++)
		{
			string n = "digit" + (i + 1);
			// Each digit hangs on its own holder at x -14 and y 9, 3, -3, -9 for i = 0 to 3. Its
			// blue, green and red renderers are stacked at its spot, all hidden.
			LabelScript digit = Obj(n, Obj(n + "Holder", null, -14, 9 - 6 * i).transform, 0, 0).AddComponent<LabelScript>();
			digit.colorDigit = new[] { Hidden(n + "_blue", digit.transform, 0, 0), Hidden(n + "_green", digit.transform, 0, 0), Hidden(n + "_red", digit.transform, 0, 0) };
			game.cyfry[i] = digit;
		}
		game.digitHintsScript = Text("hintsCounter", null, 16, 10, "").gameObject.AddComponent<DigitHintsScript>();
		game.digitHintsScript.hintsCounterLimit = game.digitHintsScript.GetComponent<SpriteText>();
		game.digitHintsScript.gameObject.AddComponent<MoveButtonsScript>();
		// Four hidden logos at x -1, 3, 7 and 11 along y 10, each with its light script disabled.
		menu.groupLogoTryby = Enumerable.Range(1, 4).Select(i => Hidden("groupLogoTryby" + i, null, -5 + 4 * i, 10)).ToArray();
		foreach (Renderer r in menu.groupLogoTryby)
			r.gameObject.AddComponent<LightGroupLogoScript>().enabled = false;

		// the navigation bar, half hidden at the top, and the special one above it
		Transform navigationRoot = Obj("navigationRoot", null, 1, 0, -20).transform;
		// The bar lands at y 13.5 and its show button at 9.5, under a root at z -20. The special
		// bar's root is higher, at y 15, with its buttons at 13 and 17.
		NavigationButtonPosScript navigation = Obj("navigation", navigationRoot, 0, 11.5f).AddComponent<NavigationButtonPosScript>();
		Sprite("navigationBar", navigation.transform, 0, 2);
		button("gamePokazujNawigacyjne", navigation.transform, 0, -2);
		game.menuButton = Button("btn_menu", navigation.transform, -8, 2);
		button("cheat", navigation.transform, 8, 2);
		navigation.cheatCollider = b["cheat"].collider;
		navigation.specialNavigationButton = Obj("specialNavigation", navigationRoot, 0, 15, 1).transform;
		button("specialPokazujNawigacyjne", navigation.specialNavigationButton, 10, -2);
		button("nextLevel", navigation.specialNavigationButton, 12, 2);
		menu.nextLevel = b["nextLevel"].gameObject;
		Hidden("nextLevelLight", b["nextLevel"].transform, 0, 0);
		game.resetAnimScript = menu.resetAnimScript = b["nextLevel"].gameObject.AddComponent<ResetAnimScript>();
		game.navigationButtonPosScript = menu.navigationButtonPosScript = navigation;

		// the in-game menu: game, main, level groups and levels, each 32 higher
		menu.menu = Obj("menu", null, 1, 32, -15).transform;
		// Board i sits at local y 32i - 32 under a root at y 32, so board 0 is at world y 0 in
		// front of the camera and each later board is 32 higher. Board 0 gets nothing here; the
		// main buttons go on board 1.
		Transform[] board = Enum.GetNames(typeof(MenuInGameScript.Boards)).Select((n, i) => Obj("board_" + n, menu.menu, 0, 32 * i - 32).transform).ToArray();
		button("dalej", board[1], 0, 6);
		button("levelSelect", board[1], 0, 0);
		button("mainMenu", board[1], 0, -6);
		string[][] labels = { new[] { "Continue", "Weiter", "Dalej" }, new[] { "Level select", "Levelauswahl", "Wybór poziomu" }, new[] { "Main menu", "Hauptmenü", "Menu główne" } };
		string[] labelled = { "dalej", "levelSelect", "mainMenu" };
		// One row of English, German and Polish renderers per button. The language arrays take
		// column 0, 1 or 2, so each is ordered dalej, levelSelect, mainMenu.
		Renderer[][] texts = labelled.Select((n, i) => Texts(n + "Text", b[n].transform, 0, 0, labels[i])).ToArray();
		menu.languageEnglish = texts.Select(t => t[0]).ToArray();
		menu.languageGerman = texts.Select(t => t[1]).ToArray();
		menu.languagePolish = texts.Select(t => t[2]).ToArray();
		menu.textForFullVersion = new[] { Text("fullVersionText", board[1], -12, 10, "Full version").gameObject };
		menu.textForFreeVersion = new[] { Text("freeVersionText", board[1], -12, 10, "Free version").gameObject };
		button("chooseLevelRight", board[2], 13, 0);
		button("chooseLevelLeft", board[2], -13, 0);
		button("chooseLevel", board[2], 0, -0.2f);
		button("chooseLevelBack", board[2], 0, -10);
		string[] unlock = { "unlockStarter", "unlockTrainee", "unlockSpecialist", "unlockProfessional" };
		for (int i = 0; i < 4; i++)
			button(unlock[i], board[2], -14, 9 - 4 * i).renderer.enabled = false;
		menu.okienkaPoziomow = Sprite("levelWindows", board[2], 0, 10).AddComponent<Animation2D>();
		menu.okienkaPoziomow.frameCount = 4;
		button("levelNumberBack", board[3], 0, -10);
		// This overlay leads back to Menu and also carries ClearTexturesScript, handed the game
		// and this scene's atlas.
		GameObject loadLevel = LoadLevel(1, "Menu");
		ClearTexturesScript clear = loadLevel.AddComponent<ClearTexturesScript>();
		clear.gameScript = game;
		clear.atlases = new[] { atlas };
		game.chooseLevelScript = menu.chooseLevelScript = Picker(cam, board[2], board[3], loadLevel);
		menu.chooseLevelScript.gameScript = game;
		// Only the per-group level boards under board 3 are switched off; boards 2 and 3
		// themselves stay active, unlike in the menu scene.
		foreach (GameObject levels in menu.chooseLevelScript.boards)
			levels.SetActiveRecursively(false);

		// the level end: the pop-up with its models and the next-level button
		PopUpScript popUp = Sprite("popUp", null, 1, -40, -22).AddComponent<PopUpScript>();
		string[] ends = { "Level complete!", "Starter complete!", "Trainee complete!", "Specialist complete!", "Master complete!" };
		popUp.popEnd = ends.Select((t, i) => Text("popEnd" + i, popUp.transform, 0, 8, t).gameObject).ToArray();
		popUp.gamePauseBg = Sprite("popUpPauseBg", null, 1, 0, -21).transform;
		button("popUpOk", popUp.transform, 0, -8);
		popUp.buttonOk = b["popUpOk"].collider;
		popUp.buttonOk.enabled = false;
		Transform tryby = Obj("tryby", popUp.transform, 0, 2).transform;
		menu.trybyParent = tryby;
		// The four models go to the pop-up as GameObjects and to the menu as the Animation
		// components on those same objects.
		GameObject[] models = Enumerable.Range(1, 4).Select(i => Sprite("tryby" + i, tryby, 0, 0)).ToArray();
		popUp.tryby1 = models[0];
		popUp.tryby2 = models[1];
		popUp.tryby3 = models[2];
		popUp.tryby4 = models[3];
		Animation[] anims = models.Select(m => m.AddComponent<Animation>()).ToArray();
		menu.tryby1 = anims[0];
		menu.tryby2 = anims[1];
		menu.tryby3 = anims[2];
		menu.tryby4 = anims[3];
		popUp.groupLogo = menu.groupLogo = Sprite("groupLogo", tryby, 0, 0);
		popUp.tarcza = menu.tarcza = Sprite("tarcza", popUp.transform, 0, 2);
		// End texts, models, group logo and pause background start off; tarcza and the OK button
		// stay active, the OK button with its collider disabled.
		foreach (GameObject go in popUp.popEnd.Concat(models).Concat(new[] { popUp.groupLogo, popUp.gamePauseBg.gameObject }))
			go.SetActiveRecursively(false);
		game.popUpScript = menu.popUpScript = popUp;
		Transform nextLevelRoot = Obj("nextLevelRoot", null, 0, 7).transform;
		button("popUpNextLevel", nextLevelRoot, 1, -26).collider.enabled = false;
		menu.nextLevelButton = b["popUpNextLevel"].gameObject;
		// GetChild(0) is the popUpNextLevel button, the only child made under nextLevelRoot, so
		// the glow ends up as a child of that button.
		menu.nextLevelChildRend = Hidden("nextLevelGlow", nextLevelRoot.GetChild(0), 0, 0);
		menu.secretCode = Texts("secretCodeText", null, 1, 4, "Your secret code:", "Dein Geheimcode:", "Twój tajny kod:").Select(r => r.GetComponent<SpriteText>()).ToArray();
		foreach (SpriteText t in menu.secretCode)
			t.renderer.enabled = false;
		menu.ujm = Text("ujm", null, 1, 0, "");

		// no hints left, with the hints shop; the help with hints
		NoHintsScript noHints = Sprite("noHints", null, 1, -40, -19).AddComponent<NoHintsScript>();
		Text("noHintsText", noHints.transform, 0, 6, "No hints left");
		button("noHintsContinue", noHints.transform, 0, -8);
		noHints.gamePauseBg = Sprite("noHintsPauseBg", null, 1, 0, -18).transform;
		noHints.gamePauseBg.gameObject.active = false;
		noHints.hintsArrowScript = Sprite("hintsArrow", noHints.transform, 0, -3).AddComponent<HintsArrowScript>();
		noHints.hintsArrowScript.range = new Vector3(0, 1, 0);
		noHints.hintsArrowScript.step = new Vector3(0, 0.05f, 0);
		noHints.hintsArrowScript.enabled = false;
		// This button hangs at the scene root, not under the no-hints panel, with its renderer
		// off. Its collider goes to NoHintsScript, and a Buy hints text sits on it.
		noHints.hintsShopButton = button("shopHints", null, 1, -13).transform;
		b["shopHints"].renderer.enabled = false;
		Text("shopHintsText", noHints.hintsShopButton, 0, 0, "Buy hints");
		noHints.hintsShopButtonOnCollider = b["shopHints"].collider;
		menu.noHintsScript = noHints;
		// A zero y scale flattens the shop as in the menu scene; here the 25 and 50 buttons hang
		// straight on the joint, not on the full version background.
		menu.shopJoint = Sprite("shop", null, 1, 0, -20);
		menu.shopJoint.transform.localScale = new Vector3(1, 0, 1);
		button("shopHints25", menu.shopJoint.transform, -5, 3);
		button("shopHints50", menu.shopJoint.transform, 5, 3);
		menu.shopBgFullVersion = Sprite("shopFull", menu.shopJoint.transform, 0, 0);
		menu.shopBgFreeVersion = Sprite("shopFree", menu.shopJoint.transform, 0, 0);
		Text("unlockText", menu.shopBgFreeVersion.transform, 0, -5, "Unlock all levels?");
		button("freeNo", menu.shopBgFreeVersion.transform, -5, -2);
		button("freeYes", menu.shopBgFreeVersion.transform, 5, -2);
		foreach (string n in new[] { "shopHints", "shopHints25", "shopHints50", "freeNo", "freeYes" })
			b[n].collider.enabled = false;
		// MenuInGameScript turns these on in the free version only.
		menu.shopBgFreeVersion.SetActiveRecursively(false);
		menu.textForFreeVersion[0].active = false;
		// The help panel shares the spot at (1, -40, -19) with the no-hints panel and the
		// instructions. bParks is set true while both question texts start inactive.
		HelpHintsScript help = Sprite("helpHints", null, 1, -40, -19).AddComponent<HelpHintsScript>();
		help.bParks = true;
		help.parks = Text("helpParks", help.transform, 0, 4, "Use a hint?").gameObject;
		help.numbers = Text("helpNumbers", help.transform, 0, 4, "Use a hint on the numbers?").gameObject;
		help.parks.active = help.numbers.active = false;
		help.gamePauseBg = Sprite("helpHintsPauseBg", null, 1, 0, -18.5f).transform;
		help.gamePauseBg.gameObject.active = false;
		button("helpHintsLock", help.transform, -8, -8).renderer.enabled = false;
		button("helpHintsYes", help.transform, 0, -8);
		button("helpHintsNo", help.transform, 8, -8);
		game.helpHintsScript = help;

		// the instructions, four pages with arrows
		InstructionsScript instructions = Sprite("instructions", null, 1, -40, -19).AddComponent<InstructionsScript>();
		// The same page layout as in the menu scene, with the arrows at x 14 and -14 and the back
		// button, again named !!back_instr, at y -10.
		instructions.button = Enumerable.Range(1, 4).Select(i => Text("page" + i, instructions.transform, i == 1 ? 0 : 12.5f, 0, "How to play " + i + "/4").transform).ToArray();
		foreach (Transform page in instructions.button.Skip(1))
			page.localScale = new Vector3(0.1f, 1, 1);
		button("instructionsRight", instructions.transform, 14, 0);
		button("instructionsLeft", instructions.transform, -14, 0);
		instructions.rightArrow = b["instructionsRight"].renderer;
		instructions.leftArrow = b["instructionsLeft"].renderer;
		b["instructionsBack"] = Button("!!back_instr", instructions.transform, 0, -10);
		instructions.przyciskBack = b["instructionsBack"].gameObject;
		menu.blinkScript = Sprite("rightArrowHint", instructions.transform, 14, 3).AddComponent<BlinkScript>();
		instructions.rightArrowBlink = menu.blinkScript.gameObject;
		game.instructionsScript = menu.instructionsScript = instructions;

		// Every MenuInGameScript.Button name must be a key of b here, or the lookup throws.
		menu.buttons = Enum.GetNames(typeof(MenuInGameScript.Button)).Select(n => b[n]).ToArray();
		MenuCustomizerScript customizer = Obj("customizer", null, 0, 0).AddComponent<MenuCustomizerScript>();
		customizer.boards = board;
		customizer.otherScale = new[] { navigation.transform, navigation.specialNavigationButton, noHints.transform, help.transform };
		customizer.backButton = new[] { b["chooseLevelBack"].transform, b["levelNumberBack"].transform, b["instructionsBack"].transform };
		// An empty array rather than null, as this scene has no ropes.
		customizer.ropeTrans = new Renderer[0];
		Sfx();
	}
}
