/*
 * Shows this object's renderer only while its world y lies strictly between the two limit objects'
 * y values, and hides it outside that band.
 */
using UnityEngine;

public class CreditsHideCaptionScript : MonoBehaviour
{
    public Transform upperLimitObject;
    public Transform lowerLimitObject;

    private Transform trans;
    /// <summary>
    /// Mirrors the renderer's state, so the renderer is only written when the object crosses a
    /// limit.
    /// </summary>
    private bool bRendOn;

    // Use this for initialization
    void Start()
    {
        trans = transform;
        bRendOn = true;
    }

    void FixedUpdate()
    {
        if (trans.position.y < upperLimitObject.position.y && trans.position.y > lowerLimitObject.position.y)
        {
            if (!bRendOn)
            {
                renderer.enabled = true;
                bRendOn = true;
            }
        }
        else if (bRendOn)
        {
            renderer.enabled = false;
            bRendOn = false;
        }
    }
}
