/*
 * Holds integer index tables, one nested static class per atlas marked by the //atl comments, with
 * each field naming an atlas entry by its position. Callers reach an entry as
 * AnimationEvents.<Atlas>_atl.<inner class>.<name>, where the inner class repeats the atlas name
 * except for Cyfry, whose inner class is lowercase cyfry. Indices in each table run from 0 upward
 * without gaps, so the highest value plus one is the entry count: 41 for Common1 and 42 for
 * Common2. The values are static readonly rather than const, so they cannot serve as switch case
 * labels or attribute arguments.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class AnimationEvents{

//atl: MenuBg
public static class MenuBg_atl {
/// <summary>
/// Single-entry tables like this one and GameplayBg hold only index 0.
/// </summary>
public static class MenuBg {
public static readonly int bg_menu = 0; }
}
//atl: Common1
public static class Common1_atl {
public static class Common1 {
/// <summary>
/// b1 has no initializer, so it takes the int default 0 and is the first entry, ahead of b2 at 1.
/// </summary>
public static readonly int b1; 
public static readonly int b2 = 1; 
public static readonly int b3 = 2; 
public static readonly int b4 = 3; 
public static readonly int whitedigit = 4; 
public static readonly int park = 5; 
public static readonly int menubuttonoff = 6; 
public static readonly int tabliczka = 7; 
public static readonly int wysowka = 8; 
public static readonly int korzenie = 9; 
public static readonly int choosegroupbg = 10; 
public static readonly int finished = 11; 
public static readonly int right = 12; 
public static readonly int left = 13; 
/// <summary>
/// button1 is 14 here but 31 in Common2, so the name must always be qualified by its atlas class.
/// </summary>
public static readonly int button1 = 14; 
public static readonly int button2 = 15; 
public static readonly int button3 = 16; 
public static readonly int button4 = 17; 
public static readonly int buttonsmall = 18; 
public static readonly int buttonback = 19; 
public static readonly int backbutton2 = 20; 
public static readonly int zastawkadown = 21; 
public static readonly int zastawkaup = 22; 
public static readonly int open1 = 23; 
public static readonly int open2 = 24; 
public static readonly int lockicon = 25; 
public static readonly int logostarteron = 26; 
public static readonly int logotraineeon = 27; 
public static readonly int logospecialiston = 28; 
public static readonly int logomasteron = 29; 
public static readonly int logostarter = 30; 
public static readonly int logotrainee = 31; 
public static readonly int logospecialist = 32; 
public static readonly int logomaster = 33; 
public static readonly int lina = 34; 
public static readonly int klodki = 35; 
public static readonly int ramkachooselvl = 36; 
public static readonly int levels = 37; 
public static readonly int bgalpha = 38; 
public static readonly int smallbutton = 39; 
public static readonly int leveltablbg = 40; 
}
}
//atl: GameplayBg
public static class GameplayBg_atl {
public static class GameplayBg {
public static readonly int bg = 0; }
}
//atl: Common2
public static class Common2_atl {
public static class Common2 {
/// <summary>
/// decha also relies on the int default 0.
/// </summary>
public static readonly int decha; 
public static readonly int tutorialimg = 1; 
public static readonly int zastawki1 = 2; 
public static readonly int zastawki2 = 3; 
public static readonly int giftbg = 4; 
public static readonly int giftbg2 = 5; 
public static readonly int levelbg = 6; 
public static readonly int hintshopbutton = 7; 
public static readonly int slupek = 8; 
public static readonly int slupekleft = 9; 
public static readonly int slupekright = 10; 
public static readonly int musicicon = 11; 
public static readonly int sfxicon = 12; 
public static readonly int dialogicon = 13; 
public static readonly int sejf = 14; 
public static readonly int sejfon = 15; 
public static readonly int sejfbg = 16; 
public static readonly int prezent = 17; 
public static readonly int prezenton = 18; 
public static readonly int unityicon = 19; 
public static readonly int copyright = 20; 
public static readonly int ccccc = 21; 
/// <summary>
/// The five cyfry_ entries occupy consecutive indices 22 to 26 in the order green, red, blue,
/// white, black.
/// </summary>
public static readonly int cyfry_green = 22; 
public static readonly int cyfry_red = 23; 
public static readonly int cyfry_blue = 24; 
public static readonly int cyfry_white = 25; 
public static readonly int cyfry_black = 26; 
public static readonly int zastawka1 = 27; 
public static readonly int zastawka2 = 28; 
public static readonly int zastawka3 = 29; 
public static readonly int klapa = 30; 
public static readonly int button1 = 31; 
public static readonly int cienklapa = 32; 
public static readonly int cien1 = 33; 
public static readonly int cien2 = 34; 
public static readonly int ciendziura = 35; 
public static readonly int tarcza2d = 36; 
public static readonly int messageboxelements = 37; 
public static readonly int checkbox = 38; 
public static readonly int arrowindicator = 39; 
public static readonly int hintsbutton = 40; 
public static readonly int menubuttonon = 41; 
}
}
//atl: cyfry_braz
public static class cyfry_braz_atl {
/// <summary>
/// cyfry_braz.cyfry_black is 0, distinct from Common2.cyfry_black at 26.
/// </summary>
public static class cyfry_braz {
public static readonly int cyfry_black = 0; }
}
//atl: Cyfry
public static class Cyfry_atl {
public static class cyfry {
/// <summary>
/// digit_blue relies on the int default 0, so the three digit entries are 0, 1 and 2.
/// </summary>
public static readonly int digit_blue; 
public static readonly int digit_green = 1; 
public static readonly int digit_red = 2; }
}
}
