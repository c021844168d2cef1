/*
 * Holds static instances of a type converter, a float list and a particle system renderer.
 */
using System.Collections.Generic;
using System.ComponentModel;
using UnityEngine;

public class Dummy : MonoBehaviour
{
    static TypeConverter dummy36 = new TypeConverter();
    static List<float> dummy37 = new List<float>();
    static ParticleSystemRenderer dummy38 = new ParticleSystemRenderer();
}
