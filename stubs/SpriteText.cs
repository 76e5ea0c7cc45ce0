// Stand-in for the text sprite library: nothing is drawn; it keeps the text.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string Text { get; set; }
}
