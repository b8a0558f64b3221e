// Stand-in for the Standard Assets image effects (DepthOfField, BlurOptimized, Grayscale, SepiaTone) and the project's FxRadialBlur: camera components that keep their settings and draw nothing.
using UnityEngine;

public class DepthOfField : MonoBehaviour
{
    public float focalDistance = 10f;
    public float aperture = 0.5f;
}

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour
    {
    }

    public class Grayscale : MonoBehaviour
    {
    }

    public class SepiaTone : MonoBehaviour
    {
    }

    // Blurs the picture outward from a target; Density 0 is no blur, 1 the strongest.
    public class FxRadialBlur : MonoBehaviour
    {
        public float Density;
        public Transform targetTrans;
    }
}
