// Stand-in for the NGUI toolkit: UIRoot, the top of a UI hierarchy and its virtual screen height.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

    public Scaling scalingStyle = Scaling.Constrained;
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;
    public bool fitWidth = false;
    public bool fitHeight = true;

    /// <summary>The screen height in UI units: the design height, or the one that fits the design width.</summary>
    public int activeHeight
    {
        get
        {
            int sw = Mathf.Max(1, Screen.width), sh = Mathf.Max(1, Screen.height);
            if (scalingStyle == Scaling.Flexible) return Mathf.Clamp(sh, minimumHeight, maximumHeight);
            float aspect = sw / (float)sh;
            float design = manualWidth / (float)manualHeight;
            if (fitWidth && fitHeight) return aspect < design ? Mathf.RoundToInt(manualWidth / aspect) : manualHeight;
            if (fitWidth) return Mathf.RoundToInt(manualWidth / aspect);
            return manualHeight;
        }
    }

    /// <summary>UI units per screen pixel.</summary>
    public float pixelSizeAdjustment
    {
        get { int h = Mathf.Max(1, Screen.height); return activeHeight / (float)h; }
    }
}
