/*
 * Holds serializable bloom settings: quality, tint, and threshold, intensity and softness limited
 * to inspector ranges.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace FxProNS {
	[Serializable]
	public class BloomHelperParams {
		public EffectsQuality Quality;
		public Color BloomTint = Color.white;
		[Range(0, 0.99f)] public float BloomThreshold = 0.8f;
		[Range(0, 3)] public float BloomIntensity = 1.5f;
		[Range(0.01f, 3)] public float BloomSoftness = 0.5f;
	}
}
