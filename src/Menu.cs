/// <summary>
/// Index table for menu entries numbered 0 to 17; menubackground relies on the int default 0, and
/// every field is a mutable static rather than readonly or const.
/// </summary>
public static class Menu{

public static class menu{ 
public static int menubackground;
public static int newgame = 1; 
public static int loadgame = 2; 
public static int settings = 3; 
public static int about = 4; 
public static int info = 5; 
public static int settingslogo = 6; 
public static int yourname = 7; 
public static int playericon = 8; 
public static int gamespeed = 9; 
public static int background = 10; 
public static int toolslogo = 11; 
public static int horsetool = 12; 
public static int shoveltool = 13; 
public static int wagontool = 14; 
public static int chemistrytool = 15; 
public static int scaletool = 16; 
public static int carttool = 17; 
 }

}
