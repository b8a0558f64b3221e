// Stand-in for the FxPro image-effect asset (bloom): a camera component that keeps its bloom settings and draws nothing. It lives beside BloomHelperParams, the asset's part in the tree.
using UnityEngine;
using FxProNS;

public class FxPro : MonoBehaviour
{
	public bool BloomEnabled = true;
	public BloomHelperParams BloomParams = new BloomHelperParams();
}

namespace FxProNS
{
	public enum EffectsQuality { }
}
