// Stand-in for the EVP vehicle-camera asset: holds the target and follow settings that
// gamecntroler sets; it moves no camera.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target;
        public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

        public class SmoothFollowSettings
        {
            public float distance;
            public float height;
        }
    }
}
