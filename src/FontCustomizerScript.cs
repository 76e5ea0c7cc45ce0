/*
 * At start, finds every TextMesh whose shared material is named "font material" and swaps its font
 * and material for the assigned ones.
 */
using UnityEngine;

public class FontCustomizerScript : MonoBehaviour
{
    public Font lowFont;
    public Material mat;

    // Use this for initialization
    void Start()
    {
        TextMesh[] texts = (TextMesh[])FindObjectsOfType(typeof(TextMesh));
        foreach (TextMesh text in texts)
        {
            if (text.renderer.sharedMaterial.name == "font material")
            {
                text.font = lowFont;
                text.renderer.sharedMaterial = mat;

                Vector3 scale = text.transform.localScale;
                // The swapped text is enlarged by 3.333, so a local scale of 0.3 becomes about
                // 1.0.
                text.transform.localScale = scale * 3.3333333f;
            }
        }
    }
}
