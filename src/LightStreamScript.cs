/*
 * Slides the object back and forth along local x, reversing its per-physics-step offset once x
 * reaches either bound.
 */
using UnityEngine;

public class LightStreamScript : MonoBehaviour
{

    Transform trans;
    public Vector3 przesuniecie;
    public float lewa;
    public float prawa;
    // Use this for initialization
    void Start()
    {
        trans = transform;
    }

    void FixedUpdate()
    {
        trans.localPosition += przesuniecie;
        // Negating the whole offset also reverses its y and z parts, not just x.
        if (trans.localPosition.x <= lewa) { przesuniecie = -przesuniecie; }
        if (trans.localPosition.x >= prawa) { przesuniecie = -przesuniecie; }
    }
}
