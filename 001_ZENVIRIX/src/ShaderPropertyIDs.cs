using UnityEngine;

/// <summary>
/// Shader property ids, looked up once so that material calls skip the name lookup. Each id
/// matches the shader property of exactly the same name.
/// </summary>
public static class ShaderPropertyIDs
{
	/// <summary>
	/// These are computed once, when the class is first used. Shader.PropertyToID ids are not
	/// guaranteed to stay the same between runs, so they should not be saved or sent anywhere.
	/// </summary>
	public static readonly int _MainTex = Shader.PropertyToID("_MainTex");
	public static readonly int _Color = Shader.PropertyToID("_Color");
	public static readonly int _TintColor = Shader.PropertyToID("_TintColor");
	public static readonly int _Tint = Shader.PropertyToID("_Tint");
	public static readonly int _AddTint = Shader.PropertyToID("_AddTint");
	public static readonly int _AlphaMap = Shader.PropertyToID("_AlphaMap");
	public static readonly int _BaseLight = Shader.PropertyToID("_BaseLight");
	public static readonly int _BlurStrength = Shader.PropertyToID("_BlurStrength");
	public static readonly int _BlurWidth = Shader.PropertyToID("_BlurWidth");
	public static readonly int _GlobalAlpha = Shader.PropertyToID("_GlobalAlpha");
	public static readonly int _GlowColor = Shader.PropertyToID("_GlowColor");
	/// <summary>
	/// _Glowcolor and _GlowColor differ only in case. Property names are case-sensitive, so each
	/// matches a different shader property, and merging them would break shaders that use the other
	/// spelling.
	/// </summary>
	public static readonly int _Glowcolor = Shader.PropertyToID("_Glowcolor");
	public static readonly int _RimColor = Shader.PropertyToID("_RimColor");
	public static readonly int _RimPower = Shader.PropertyToID("_RimPower");
	public static readonly int _ShininessVal = Shader.PropertyToID("_ShininessVal");
	public static readonly int _SliceAmount = Shader.PropertyToID("_SliceAmount");
	public static readonly int _SpecMap = Shader.PropertyToID("_SpecMap");
	public static readonly int _SpecPowerVal = Shader.PropertyToID("_SpecPowerVal");
	public static readonly int _TimeRate = Shader.PropertyToID("_TimeRate");
	public static readonly int _UseColorMix = Shader.PropertyToID("_UseColorMix");
	/// <summary>
	/// The lowercase names are kept exactly as the shader properties spell them, since any change
	/// in spelling gives a different id.
	/// </summary>
	public static readonly int _forceDir = Shader.PropertyToID("_forceDir");
	public static readonly int _linecolor = Shader.PropertyToID("_linecolor");
	public static readonly int _matShake = Shader.PropertyToID("_matShake");
	public static readonly int _outline = Shader.PropertyToID("_outline");
	public static readonly int _shakeOffsetDir = Shader.PropertyToID("_shakeOffsetDir");
	public static readonly int _shakePivotPos = Shader.PropertyToID("_shakePivotPos");
	public static readonly int _shakeScaleFactor = Shader.PropertyToID("_shakeScaleFactor");

	/// <summary>
	/// An Animator float parameter, not a shader property: hashed the way Animator parameters are.
	/// </summary>
	public static readonly int ReloadMultiplier = Animator.StringToHash("ReloadMultiplier");
}
