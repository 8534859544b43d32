/*
 * Rotates the object by Angles degrees per second, independent of frame rate.
 */
using UnityEngine;

namespace Tellafen.ScreenShooter
{
    public class Rotator : MonoBehaviour
    {
        public Vector3 Angles;

        protected void Update()
        {
            transform.Rotate(Angles * Time.deltaTime);
        }
    }
}
