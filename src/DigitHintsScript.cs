/*
 * Shows the given number as the text of the hints counter.
 */
using UnityEngine;

public class DigitHintsScript : MonoBehaviour {
	public SpriteText hintsCounterLimit;
	
	public void ShowNumbers(int n)
	{
		hintsCounterLimit.Text = n.ToString();
	}
}
