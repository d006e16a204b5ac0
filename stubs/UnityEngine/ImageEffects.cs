// Stand-in for Unity's Standard Assets image effects (UnityStandardAssets.ImageEffects): components that keep
// their fields and their enabled switch; no image processing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class DepthOfFieldDeprecated : MonoBehaviour
    {
        public float focalPoint = 1f;
    }

    public class ColorCorrectionCurves : MonoBehaviour { }
}
