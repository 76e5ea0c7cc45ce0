/// <summary>
/// Builds an eight-character code of uppercase letters and digits, each drawn on its own from one
/// shared System.Random.
/// </summary>
public static class SpecialCodeGenerator
{
	private const string znaki = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
	private const int dlugosc = 8;
	private static System.Random random = new System.Random();
	
	public static string GenerateSpecialCode()
	{
		char[] kod = new char[dlugosc];
		for(int i = 0; i < dlugosc; i++)
			kod[i] = znaki[random.Next(znaki.Length)];
		return new string(kod);
	}
}
