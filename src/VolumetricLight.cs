/*
 * Declares an empty component that Unity lets sit only on an object with a Light.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[RequireComponent (typeof(Light))]
public class VolumetricLight : MonoBehaviour
{
}
