/*
 * Declares an empty component that Unity lets sit only on an object with a Camera.
 */
using UnityEngine;

[RequireComponent (typeof(Camera))]
public class VolumetricLightRenderer : MonoBehaviour
{
}
