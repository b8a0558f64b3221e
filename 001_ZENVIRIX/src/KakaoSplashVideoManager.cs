using UnityEngine;

public class KakaoSplashVideoManager : VideoManager
{
    #region variable
    private const string GALAXY_S8 = "SM-G950";
    private const string GALAXY_N8 = "SM-N950";
    public System.Action EndCallback = null;
    #endregion variable

    private bool useColorMix = false;
    private bool shaderSetting = false;

    #region implementation
    protected override void OnStart()
    {
        base.OnStart();
        // Color mixing is off only on device models containing either constant; every other model
        // turns it on.
        useColorMix = SystemInfo.deviceModel.IndexOf(GALAXY_S8) <= -1 && SystemInfo.deviceModel.IndexOf(GALAXY_N8) <= -1;
        screenMaterial.SetColor(ShaderPropertyIDs._Color, readyColor);
    }

    protected override void UpdatePlay()
    {
        // Shader values are applied once, and only after playback has started, blending is allowed
        // and the material has a main texture. Until then the screen keeps readyColor.
        if (mediaPlayerCtrler.GetCurrentState() != MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING) return;
        if (colorBlendStart == false) return;
		
        if (screenMaterial.GetTexture(ShaderPropertyIDs._MainTex) == null) // _MainTex 세팅이 제대로 되었으면 아래 진행
        {
            return;
        }
        if (shaderSetting == false)
        {
            shaderSetting = true;
            screenMaterial.SetFloat(ShaderPropertyIDs._UseColorMix, useColorMix == true ? 1f : 0f);
            screenMaterial.SetColor(ShaderPropertyIDs._Color, enableColor);
        }
    }

	public override void OnPlayEnd()
	{
		base.OnPlayEnd();
		
		// Runs after the base end handling; null means no listener.
		if(EndCallback != null)
			EndCallback();
	}
    #endregion implementation
}
