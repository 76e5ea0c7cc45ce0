/// <summary>
/// Single-entry index table; background is a mutable static, not readonly.
/// </summary>
public static class Backgrounds{

public static class backgrounds{ 
public static int background = 0; 
 }

}
